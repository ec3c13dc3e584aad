using System;
using System.IO.Ports;

namespace LANNOTRA
{
    /// <summary>
    /// DCON requests to the modules on a pooled, open COM port.
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// Baud rate of each baud code; codes 3 to 10 are in use.
        /// </summary>
        static readonly int[] baudRates = { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// Asks the module at io.netAddress on port io.usePort for its name with $AAM, at the io's
        /// baud code, format and timeout, with a checksum when io.useChecksum is 1. A reply !AA and
        /// the name (its checksum right, when on) gives NO_ERROR and the name in id; no reply or a
        /// wrong one gives PORT_NOT_CONNECTED.
        /// </summary>
        public static short GetModuleName(CIO io, ref string id)
        {
            SerialPort port = ClientPool.GetClientPort(io.usePort).serial;
            port.BaudRate = baudRates[io.useBaudrate];
            port.Parity = io.useParity == (short)LANNOTRA.Parity.OddParity ? System.IO.Ports.Parity.Odd
                : io.useParity == (short)LANNOTRA.Parity.EventParity ? System.IO.Ports.Parity.Even : System.IO.Ports.Parity.None;
            port.DataBits = io.useDataBit;
            port.StopBits = io.useStopBit == (short)StopBit.TwoStopBit ? StopBits.Two : StopBits.One;
            port.ReadTimeout = io.useTimeout;

            string address = io.netAddress.ToString("X2");
            port.DiscardInBuffer();
            port.Write(AddChecksum("$" + address + "M", io.useChecksum) + "\r");
            string reply = string.Empty;
            try
            {
                for (int c = port.ReadByte(); c != '\r'; c = port.ReadByte()) reply += (char)c;
            }
            catch (TimeoutException)
            {
                return (short)SCANResult.PORT_NOT_CONNECTED;
            }

            if (io.useChecksum == 1)
            {
                if (reply.Length < 2 || !string.Equals(AddChecksum(reply.Substring(0, reply.Length - 2), 1), reply, StringComparison.OrdinalIgnoreCase))
                    return (short)SCANResult.PORT_NOT_CONNECTED;
                reply = reply.Substring(0, reply.Length - 2);
            }
            if (!reply.StartsWith("!" + address, StringComparison.OrdinalIgnoreCase)) return (short)SCANResult.PORT_NOT_CONNECTED;
            id = reply.Substring(3);
            return (short)SCANResult.NO_ERROR;
        }

        /// <summary>
        /// The text with its DCON checksum when useChecksum is 1: two hex digits of the sum of its
        /// characters, modulo 256.
        /// </summary>
        static string AddChecksum(string text, short useChecksum)
        {
            if (useChecksum != 1) return text;
            int sum = 0;
            foreach (char c in text) sum += c;
            return text + (sum & 0xFF).ToString("X2");
        }
    }
}
