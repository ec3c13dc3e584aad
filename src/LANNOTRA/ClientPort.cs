using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// How modules are searched for on a port; the defaults are those the COM port dialog shows.
    /// </summary>
    public class SearchOptions
    {
        public short startAddress = 0;
        public short endAddress = 255;
        public short useTimeout = 200;
        /// <summary>
        /// Baud codes, fastest first.
        /// </summary>
        public List<short> baudrate = new List<short> { 10, 6 };
        public bool noChecksum = true;
        public bool needChecksum = false;
        public bool useDCON = true;
        public bool useRTU = false;
        public bool useASCII = false;
        public bool useN81 = true;
        public bool useN82 = true;
        public bool useEven = true;
        public bool useOdd = true;
        public bool needRUAddrMode = false;
        public bool needLoadIOConfig = false;
    }

    /// <summary>
    /// A COM port in use: its search options, its serial port, and the modules a comparison found
    /// on it.
    /// </summary>
    public class ClientPort
    {
        public short portNum;
        public SearchOptions sOption = new SearchOptions();
        public bool opened = false;
        public bool backplaneCom = false;
        public int lastError = 0;
        public string errStr = string.Empty;
        /// <summary>
        /// A COMSocketState value.
        /// </summary>
        public int existState = 0;
        public List<CIO> searchIOList = new List<CIO>();
        internal SerialPort serial;

        /// <summary>
        /// Starts with the search options saved for the port, field by field, as the tool settings
        /// COM{port}.{field}.
        /// </summary>
        public ClientPort(short port)
        {
            portNum = port;
            Dictionary<string, string> saved = Document.ReadSettings(Document.ToolIni);
            foreach (FieldInfo field in typeof(SearchOptions).GetFields())
            {
                string text;
                if (!saved.TryGetValue("COM" + port + "." + field.Name, out text)) continue;
                if (field.FieldType == typeof(List<short>))
                {
                    List<short> codes = new List<short>();
                    foreach (string code in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) codes.Add(Convert.ToInt16(code));
                    field.SetValue(sOption, codes);
                }
                else
                    field.SetValue(sOption, Convert.ChangeType(text, field.FieldType));
            }
        }

        /// <summary>
        /// Saves the search options for the port and records it as the last port used.
        /// </summary>
        public void SaveSearchOption()
        {
            foreach (FieldInfo field in typeof(SearchOptions).GetFields())
            {
                object value = field.GetValue(sOption);
                List<short> codes = value as List<short>;
                Document.WriteSetting(Document.ToolIni, "COM" + portNum + "." + field.Name, codes != null ? string.Join(",", codes) : value.ToString());
            }
            Document.WriteSetting(Document.ToolIni, "LastPort", portNum.ToString());
        }

        /// <summary>
        /// Opens the port under the system's name of it, or COM and its number when the system does
        /// not list it. Returns false, with lastError and errStr set, when it cannot be opened.
        /// </summary>
        public bool Open()
        {
            pacCOM pac = IOAPI.GetPacCOM(portNum);
            try
            {
                serial = new SerialPort(pac != null ? pac.systemName : "COM" + portNum);
                serial.Open();
                opened = true;
            }
            catch (Exception ex)
            {
                lastError = winPlatform.GetLastError();
                errStr = ex.Message;
                opened = false;
            }
            return opened;
        }

        public void Close()
        {
            if (serial != null) serial.Close();
            opened = false;
        }

        public void AddIOToSearchPort(CIO io)
        {
            searchIOList.Add(io);
        }

        /// <summary>
        /// The module of searchIOList at io's address whose model is io.module.ID, as a node of
        /// the module tree names it; null when there is none.
        /// </summary>
        public CIO findSearchedIO(CIO io)
        {
            return searchIOList.Find(searched => searched.netAddress == io.netAddress && searched.module.Aliases == io.module.ID);
        }
    }
}
