using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace LANNOTRA
{
    /// <summary>
    /// A serial port of the machine: its number, its name as the dialogs show it (COM and the
    /// number) and its name on the system (COM3 on Windows, /dev/ttyS3 elsewhere).
    /// </summary>
    public class pacCOM
    {
        public short portNum;
        public string portName;
        public string systemName;
        /// <summary>
        /// A controller's backplane port; a PC has none.
        /// </summary>
        public bool isBackplaneCOM = false;
    }

    public static class IOAPI
    {
        /// <summary>
        /// The machine's serial ports as the system lists them now, by number; the number is the
        /// one at the end of the system's name.
        /// </summary>
        public static List<pacCOM> pacPortList
        {
            get
            {
                List<pacCOM> ports = new List<pacCOM>();
                foreach (string name in SerialPort.GetPortNames())
                {
                    Match number = Regex.Match(name, @"\d+$");
                    if (!number.Success) continue;
                    pacCOM pac = new pacCOM();
                    pac.portNum = short.Parse(number.Value);
                    pac.portName = "COM" + pac.portNum;
                    pac.systemName = name;
                    ports.Add(pac);
                }
                ports.Sort((a, b) => a.portNum.CompareTo(b.portNum));
                return ports;
            }
        }

        public static pacCOM GetPacCOM(short port)
        {
            return pacPortList.Find(pac => pac.portNum == port);
        }
    }
}
