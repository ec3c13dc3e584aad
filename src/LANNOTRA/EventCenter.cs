using System;

namespace LANNOTRA
{
    /// <summary>
    /// Reports what happens to whoever listens: errors, which also go to the trace log, and the
    /// port nodes of a comparison.
    /// </summary>
    public static class EventCenter
    {
        public static event Action<string, string> ErrorRaised;
        public static event Action<short> COMNodeAdded;

        public static void Raise(string message, string title)
        {
            Document.TLog(title, message);
            if (ErrorRaised != null) ErrorRaised(message, title);
        }

        public static void OnAddCOMNode(short port)
        {
            if (COMNodeAdded != null) COMNodeAdded(port);
        }
    }
}
