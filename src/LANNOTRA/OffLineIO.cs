using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// The offline project: its comment lines and the modules configured offline.
    /// </summary>
    public static class OffLineIO
    {
        public static List<string> INIComment = new List<string>();
        public static List<CIO> ioList = new List<CIO>();
    }
}
