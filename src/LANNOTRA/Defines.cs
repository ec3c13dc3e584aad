namespace LANNOTRA
{
    public enum MyProtocol { DCON, MRTU, ASCII }

    public enum ModuleType { Null, Backplane, DI_O, Counter }

    /// <summary>
    /// A port's state in a comparison: the non-negative states get an Open().
    /// </summary>
    public enum COMSocketState { COM_NON = -2, COM_ERRORNUM = -1, COM_OPEN_FAIL = 0, COM_OPEN_SUCCESS = 1 }

    public enum SCANResult { NO_ERROR = 0, VERSION_NOT_SUPPORT, PORT_NOT_CONNECTED, DIFFERENT_ID_DETECTED, PORT_OPEN_FAIL, PORT_NOT_EXIST }

    public enum NetAddress { DEFAULT, BACKPLANE_SLOT }

    public enum Parity { NoParity = 0, OddParity, EventParity }

    public enum DataBit { EightDataBit = 8 }

    public enum StopBit { OneStopBit = 1, TwoStopBit }

    /// <summary>
    /// Baud codes 3 to 10 are 1200, 2400, 4800, 9600, 19200, 38400, 57600 and 115200.
    /// </summary>
    public enum BaudrateIndex { BAUDRATE_115200 = 10 }

    public enum IO_ACCESS { THROUGH_COM_PORT }
}
