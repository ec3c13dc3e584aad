using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// The machine the program runs on: a PC, with no controller backplane.
    /// </summary>
    public static class Platform
    {
        /// <summary>
        /// The program's own folder, without a separator at the end.
        /// </summary>
        public static string GetAppPath()
        {
            return Path.GetDirectoryName(typeof(Platform).Assembly.Location);
        }

        public static int GetSlotCount()
        {
            return 0;
        }

        /// <summary>
        /// The name of the module in a backplane slot; a PC has no backplane, so it is empty.
        /// </summary>
        public static string ChangeToSlot(byte slot)
        {
            return string.Empty;
        }
    }
}
