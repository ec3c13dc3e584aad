using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// The COM ports in use, one entry a port number.
    /// </summary>
    public static class ClientPool
    {
        public static List<ClientPort> clientList = new List<ClientPort>();

        public static ClientPort GetClientPort(short port)
        {
            return clientList.Find(client => client.portNum == port);
        }

        /// <summary>
        /// Adds the port, or puts it in the place of the entry with its number.
        /// </summary>
        public static void AddClientPortToPool(ClientPort client)
        {
            int index = clientList.FindIndex(entry => entry.portNum == client.portNum);
            if (index < 0) clientList.Add(client);
            else clientList[index] = client;
        }

        /// <summary>
        /// The port whose search options were saved last; false when none were.
        /// </summary>
        public static bool GetLastPort(ref short port)
        {
            string last;
            if (!Document.ReadSettings(Document.ToolIni).TryGetValue("LastPort", out last)) return false;
            port = Convert.ToInt16(last);
            return true;
        }
    }
}
