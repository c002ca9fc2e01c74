namespace BRITETO.EntLib.Ports
{
    using System;
    using System.IO;
    using System.Net.Sockets;

    /// <summary>
    /// The printer's port over TCP. Its address, host:port, comes from App.config's PrinterPort.
    /// </summary>
    public class NetPort
    {
        private string host;
        private int port;
        private TcpClient client;
        private NetworkStream stream;

        /// <summary>
        /// How long ReadData waits for the first byte before it throws TimeoutException.
        /// </summary>
        public int ReadTimeout = 1000;

        public NetPort(string address)
        {
            int pos = address.LastIndexOf(':');
            host = address.Substring(0, pos);
            port = int.Parse(address.Substring(pos + 1));
        }

        public bool IsOpen
        {
            get { return client != null; }
        }

        public void OpenPort()
        {
            if (client != null)
                return;
            TcpClient c = new TcpClient();
            c.NoDelay = true;
            c.Connect(host, port);
            client = c;
            stream = c.GetStream();
        }

        public void ClosePort()
        {
            if (client == null)
                return;
            client.Close();
            client = null;
            stream = null;
        }

        public void WriteData(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Returns what has arrived, at most count bytes.
        /// </summary>
        public int ReadData(byte[] buffer, int offset, int count)
        {
            if (!client.Client.Poll(ReadTimeout * 1000, SelectMode.SelectRead))
                throw new TimeoutException();
            int n = stream.Read(buffer, offset, count);
            if (n == 0)
                throw new IOException("The printer closed the connection.");
            return n;
        }
    }
}
