using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// File look-ups that take the Windows paths the dialogs build, with '\' between names, on
    /// Windows and elsewhere alike.
    /// </summary>
    public static class FileUtil
    {
        static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        static List<string> SortedNames(string[] paths)
        {
            List<string> names = new List<string>();
            foreach (string path in paths) names.Add(Path.GetFileName(path));
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        public static bool IsFileExist(string file)
        {
            return File.Exists(LocalPath(file));
        }

        /// <summary>
        /// The names of the folders in path, sorted.
        /// </summary>
        public static List<string> GetDirectoryList(string path)
        {
            return SortedNames(Directory.GetDirectories(LocalPath(path)));
        }

        /// <summary>
        /// The names of the files in path, sorted.
        /// </summary>
        public static List<string> FileNameList(string path)
        {
            return SortedNames(Directory.GetFiles(LocalPath(path)));
        }
    }
}
