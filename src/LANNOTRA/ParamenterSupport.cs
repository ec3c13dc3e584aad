namespace LANNOTRA
{
    public static class ParamenterSupport
    {
        /// <summary>
        /// Fills modGETTitleList with the Modbus parameters that the module data gives for the
        /// module's firmware, and modGETCmdList (their commands), modGETRecList and cmdDescList
        /// (empty) beside it, all four the same length.
        /// </summary>
        public static void CheckVersionSupport(ref CIO io)
        {
            io.modGETTitleList.Clear();
            io.modGETCmdList.Clear();
            io.modGETRecList.Clear();
            io.cmdDescList.Clear();
            foreach (string[] parameter in io.module.modbusParameters)
            {
                if (!FirmwareAtLeast(io.module.Firmware, parameter[2])) continue;
                io.modGETTitleList.Add(parameter[0]);
                io.modGETCmdList.Add(parameter[1]);
                io.modGETRecList.Add(string.Empty);
                io.cmdDescList.Add(string.Empty);
            }
        }

        /// <summary>
        /// Whether a firmware such as "B1.10" is at least the lowest one, compared as text; an
        /// empty lowest firmware takes any, a null one none.
        /// </summary>
        internal static bool FirmwareAtLeast(string firmware, string lowest)
        {
            return lowest != null && string.CompareOrdinal(firmware, lowest) >= 0;
        }
    }
}
