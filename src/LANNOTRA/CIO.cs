using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// A module's own properties: its name, model, firmware, and what the module data says of the
    /// model.
    /// </summary>
    public class ModuleInfo
    {
        public string ID = string.Empty;
        public string Aliases = string.Empty;
        public string Firmware = string.Empty;
        public string configFirmware = string.Empty;
        public string errID = string.Empty;
        public string moduleDLL = string.Empty;
        public short moduleType = (short)ModuleType.Null;
        public bool ru87K = false;
        public bool remote8K = false;
        public bool subCOMFlag = false;
        public bool autoConfig = false;
        public short slotCount = 0;
        public int hVersion = 0;
        /// <summary>
        /// The lowest firmware that speaks each protocol, indexed by MyProtocol; null where the
        /// model never does.
        /// </summary>
        public string[] protocolFirmware = new string[3];
        /// <summary>
        /// The Modbus parameters of the model, each { title, command, lowest firmware }.
        /// </summary>
        public List<string[]> modbusParameters = new List<string[]>();
    }

    /// <summary>
    /// One I/O module, or one dialog: its communication settings, the caption tables of a dialog,
    /// and the command lists that a comparison of a project with the module reads.
    /// </summary>
    public class CIO
    {
        public ModuleInfo module = new ModuleInfo();

        public bool LangSaved = false;
        public List<string> uiName = new List<string>();
        public List<string> uiValue = new List<string>();

        public bool isOffline = false;
        public short netAddress = 0;
        public short useChecksum = 0;
        public short useBaudrate = (short)BaudrateIndex.BAUDRATE_115200;
        public short useDataBit = (short)DataBit.EightDataBit;
        public short useParity = (short)Parity.NoParity;
        public short useStopBit = (short)StopBit.OneStopBit;
        public short usePort = 1;
        public short useProtocol = (short)MyProtocol.DCON;
        public short useTimeout = 200;
        public short useInterface = (short)IO_ACCESS.THROUGH_COM_PORT;
        public short slotLocate = 0;
        public bool ruAddrMode = false;
        /// <summary>
        /// Index of the format in Var.parityFormatStr.
        /// </summary>
        public int parityIndex = 0;
        public int operateMode = 0;
        public short loadCheckErrorCode = 0;
        public bool alreadyConfig = false;
        /// <summary>
        /// The project file's line this module was read from.
        /// </summary>
        public string searchedInfoStr = string.Empty;

        public List<string> tempTitleList = new List<string>();
        public List<string> tempCmdList = new List<string>();
        public List<string> tempDescList = new List<string>();
        public List<string> tempRecList = new List<string>();
        public List<string> offlineTitleList = new List<string>();
        public List<string> offlineCmdList = new List<string>();
        public List<string> cmdDescList = new List<string>();
        public List<string> modGETTitleList = new List<string>();
        public List<string> modGETCmdList = new List<string>();
        public List<string> modGETRecList = new List<string>();

        /// <summary>
        /// Whether the module speaks io.useProtocol at its firmware, by the module data. Where it
        /// does not, the Modbus parameter lists are emptied, so nothing is compared. With debug the
        /// finding goes to the trace log.
        /// </summary>
        public bool CheckProtocolSupport(ref CIO io, bool debug)
        {
            bool supported = ParamenterSupport.FirmwareAtLeast(io.module.Firmware, io.module.protocolFirmware[io.useProtocol]);
            if (!supported)
            {
                io.modGETTitleList.Clear();
                io.modGETCmdList.Clear();
                io.modGETRecList.Clear();
                io.cmdDescList.Clear();
            }
            if (debug)
            {
                Document.TLog("CheckProtocolSupport", string.Format("{0} firmware {1}: {2} {3}", io.module.Aliases,
                    io.module.Firmware, Var.protocolFormat[io.useProtocol], supported ? "supported" : "not supported"));
            }
            return supported;
        }

        /// <summary>
        /// The command of the title in offlineTitleList, with its position in index; index is -1
        /// and the command empty when the title is absent.
        /// </summary>
        public string GetCmd(string title, ref int index)
        {
            index = offlineTitleList.IndexOf(title);
            return index < 0 ? string.Empty : offlineCmdList[index];
        }
    }
}
