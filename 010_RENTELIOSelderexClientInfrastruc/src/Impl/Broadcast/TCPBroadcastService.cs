using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Broadcast
{
    /// <summary>
    /// Clock updates over TCP on the configured TCP port. The sending side keeps one connection per
    /// subscribing computer; the receiving side listens on the same port. On a connection each
    /// message is a 4-byte length (little-endian) followed by that many bytes of UTF-8 text.
    /// </summary>
    public class TCPBroadcastService : ITCPBroadcastService
    {
        private readonly int Port;
        private readonly object _lock = new object();
        private readonly Dictionary<string, TcpClient> senders = new Dictionary<string, TcpClient>();
        private TcpListener listener;
        private TcpClient connection;

        public TCPBroadcastService(IBroadcastConfiguration brod)
        {
            if (!Int32.TryParse(brod.TCPPort, out Port))
            {
                throw new FormatException(string.Format("{0} is not a valid portnumber", brod.TCPPort));
            }
        }

        /// <summary>
        /// A computer that cannot be reached gets no connection; it is tried again only when it is
        /// passed here again.
        /// </summary>
        public void InitSender(List<string> ips)
        {
            foreach (var ip in ips.Distinct())
            {
                lock (_lock)
                {
                    if (senders.ContainsKey(ip))
                        continue;
                }

                var client = new TcpClient();
                try
                {
                    client.Connect(ip, Port);
                }
                catch (SocketException)
                {
                    client.Close();
                    continue;
                }

                lock (_lock)
                {
                    if (senders.ContainsKey(ip))
                        client.Close();
                    else
                        senders.Add(ip, client);
                }
            }
        }

        public void CloseSenders(List<string> ips, bool all)
        {
            lock (_lock)
            {
                var close = all ? senders.Keys.ToList() : ips.Where(ip => senders.ContainsKey(ip)).ToList();
                foreach (var ip in close)
                {
                    senders[ip].Close();
                    senders.Remove(ip);
                }
            }
        }

        public void InitReceiver()
        {
            lock (_lock)
            {
                closeReceiver();
                listener = new TcpListener(IPAddress.Any, Port);
                listener.Start();
                // Wakes a Receive that waits for a listener.
                Monitor.PulseAll(_lock);
            }
        }

        public void CloseReceiver()
        {
            lock (_lock)
            {
                closeReceiver();
            }
        }

        /// <summary>
        /// Waits for a listener if none is open, then reads the next message of the current
        /// connection, accepting a new connection when there is none or the sender has closed it.
        /// </summary>
        public string Receive()
        {
            while (true)
            {
                TcpListener l;
                TcpClient c;
                lock (_lock)
                {
                    while (listener == null)
                        Monitor.Wait(_lock);
                    l = listener;
                    c = connection;
                }

                try
                {
                    if (c == null)
                    {
                        c = l.AcceptTcpClient();
                        lock (_lock)
                        {
                            if (listener != l)
                            {
                                c.Close();
                                return string.Empty;
                            }
                            connection = c;
                        }
                    }

                    var message = readMessage(c.GetStream());
                    if (message != null)
                        return message;
                }
                catch (Exception e) when (e is SocketException || e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Closed or re-initialised while waiting: the caller decides whether to go on.
                    // Read under the lock, so a close that is still going on has finished.
                    lock (_lock)
                    {
                        if (listener != l)
                            return string.Empty;
                    }
                    // A connection that breaks leaves the listener open for the next sender; an
                    // error of the listener itself is not ours to hide.
                    if (c == null)
                        throw;
                }

                // The sender has closed or broken the connection; wait for the next one.
                lock (_lock)
                {
                    if (connection == c)
                        connection = null;
                }
                c.Close();
            }
        }

        /// <summary>
        /// Null when the connection ends before a whole message.
        /// </summary>
        string readMessage(Stream stream)
        {
            var header = readBytes(stream, 4);
            if (header == null)
                return null;
            var length = BinaryPrimitives.ReadInt32LittleEndian(header);
            if (length < 0)
                throw new IOException(string.Format("Invalid message length {0}", length));
            var body = readBytes(stream, length);
            return body == null ? null : Encoding.UTF8.GetString(body);
        }

        byte[] readBytes(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        void closeReceiver()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
        }
    }
}
