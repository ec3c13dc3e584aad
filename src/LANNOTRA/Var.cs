namespace LANNOTRA
{
    /// <summary>
    /// Values every dialog shares: the font from the system settings, the status texts of a
    /// comparison, and the format and protocol names as the module tree shows them.
    /// </summary>
    public static class Var
    {
        /// <summary>
        /// 0 is Arial, any other value Tahoma.
        /// </summary>
        public static int fontType = 0;
        /// <summary>
        /// 0 is regular, any other value bold.
        /// </summary>
        public static int fontStype = 0;
        public static float fontSize = 10;
        public static bool showWhatsNew = true;

        public static string msg_loadError0 = "Loaded";
        public static string msg_loadError1 = "Firmware version not supported";
        public static string msg_loadError2 = "Not found";
        public static string msg_loadError3 = " Different module answered";
        public static string msg_loadError4 = "open failed";
        public static string msg_loadError5 = "does not exist";

        /// <summary>
        /// Indexed by CIO.parityIndex.
        /// </summary>
        public static string[] parityFormatStr = { "N81", "N82", "E81", "O81" };
        /// <summary>
        /// Indexed by CIO.useProtocol (MyProtocol).
        /// </summary>
        public static string[] protocolFormat = { "DCON", "MRTU", "ASCII" };
    }
}
