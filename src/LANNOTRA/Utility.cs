using System;

namespace LANNOTRA
{
    public static class Utility
    {
        /// <summary>
        /// The controller platform the program runs on, 1 to 5 on a controller; 0 on a PC.
        /// </summary>
        public static int OSPlatform = 0;
        /// <summary>
        /// The system setting Debug; off by default.
        /// </summary>
        public static bool Debug = false;

        /// <summary>
        /// Adds a module configured offline to the offline module list. file names the module's
        /// own configuration library, a separate plug-in that is not loaded here.
        /// </summary>
        public static void LoadIO(string file, CIO io, bool offline)
        {
            OffLineIO.ioList.Add(io);
        }

        /// <summary>
        /// Fills io.module from the module data of the model whose ID is the name the module
        /// answered, io.module.ID, and names that model in Aliases.
        /// </summary>
        public static void LoadIOBasicInfo(ref CIO io)
        {
            string id = io.module.ID;
            string model = Document.LoadModule(io, (name, data) => data.Exists(pair => pair.Key == "ID" && pair.Value == id));
            if (model != null) io.module.Aliases = model;
        }

        /// <summary>
        /// One module line of a project file, its fields separated by ';': the name the module
        /// answers, its model, its firmware, the COM port number, the address in hex, the baud
        /// code, the checksum (0 or 1), the format (N81, N82, E81, O81) and the protocol (DCON,
        /// MRTU, ASCII). For example "ADC8;ADC-8;A2.00;7;01;6;0;N81;DCON".
        /// </summary>
        public static CIO convertIOFromSearchInfo(string info)
        {
            string[] fields = info.Split(';');
            CIO io = new CIO();
            io.module.ID = fields[0].Trim();
            io.module.Aliases = fields[1].Trim();
            io.module.configFirmware = fields[2].Trim();
            io.usePort = Convert.ToInt16(fields[3]);
            io.netAddress = Convert.ToInt16(fields[4], 16);
            io.useBaudrate = Convert.ToInt16(fields[5]);
            io.useChecksum = Convert.ToInt16(fields[6]);
            string format = fields[7].Trim();
            io.parityIndex = Array.IndexOf(Var.parityFormatStr, format);
            io.useParity = (short)(format[0] == 'O' ? Parity.OddParity : format[0] == 'E' ? Parity.EventParity : Parity.NoParity);
            io.useDataBit = (short)(format[1] - '0');
            io.useStopBit = (short)(format[2] - '0');
            io.useProtocol = (short)Array.IndexOf(Var.protocolFormat, fields[8].Trim());
            io.isOffline = true;
            io.searchedInfoStr = info;
            return io;
        }

        /// <summary>
        /// The communication settings that head a module's section in the configuration files of
        /// a project, for example "COM7:01:6:0:N81:DCON".
        /// </summary>
        public static string ToIOCommStr(CIO io)
        {
            return string.Format("COM{0}:{1:X2}:{2}:{3}:{4}:{5}", io.usePort, io.netAddress, io.useBaudrate,
                io.useChecksum, Var.parityFormatStr[io.parityIndex], Var.protocolFormat[io.useProtocol]);
        }
    }
}
