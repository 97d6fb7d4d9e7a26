using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Broadcast
{
    /// <summary>
    /// UDP multicast on one address and port. Subclasses set the address, the port and whether the
    /// broadcast is internal in their constructors.
    /// </summary>
    public abstract class BroadcastService : IBroadcastService
    {
        protected IPAddress multicastaddress;
        protected int Port;
        protected UdpClient sender;
        /// <summary>
        /// Internal broadcasts also reach receivers on the sending computer (a game clock and a
        /// client on the same machine); external ones are sent to other computers only.
        /// </summary>
        protected bool IsInternal;

        private UdpClient receiver;
        private readonly object _lock = new object();

        public void InitSender()
        {
            lock (_lock)
            {
                openSender();
            }
        }

        public void reInitSender()
        {
            lock (_lock)
            {
                if (sender != null)
                {
                    sender.Close();
                    sender = null;
                }
                openSender();
            }
        }

        /// <summary>
        /// Opens the sender first if it is not open, so a send after CloseSender goes out too.
        /// </summary>
        public void Send(MemoryStream stream, int length)
        {
            // ToArray copies the whole stream from its start, so the position left by the writer
            // does not matter.
            var data = stream.ToArray();
            lock (_lock)
            {
                openSender();
                sender.Send(data, length, new IPEndPoint(multicastaddress, Port));
            }
        }

        public void reInitReceiver()
        {
            lock (_lock)
            {
                if (receiver != null)
                {
                    // Cleared before the close, so a Receive that the close ends sees that its
                    // receiver is no longer the current one.
                    var closed = receiver;
                    receiver = null;
                    closed.Close();
                }
                receiver = createReceiver();
            }
        }

        /// <summary>
        /// Joins the group first if no receiver is open.
        /// </summary>
        public byte[] Receive()
        {
            UdpClient r;
            lock (_lock)
            {
                if (receiver == null)
                    receiver = createReceiver();
                r = receiver;
            }

            try
            {
                IPEndPoint from = null;
                return r.Receive(ref from);
            }
            catch (Exception e) when ((e is SocketException || e is ObjectDisposedException) && r != receiver)
            {
                // The receiver was closed by reInitReceiver while this call waited on it.
                return new byte[0];
            }
        }

        void openSender()
        {
            if (sender != null)
                return;
            sender = new UdpClient(AddressFamily.InterNetwork);
            sender.MulticastLoopback = IsInternal;
        }

        /// <summary>
        /// Binds the port with address reuse, so several programs on one computer can listen to
        /// the same broadcast. A configured address that is no multicast group (this computer's,
        /// for one computer alone) has no group to join.
        /// </summary>
        UdpClient createReceiver()
        {
            var r = new UdpClient(AddressFamily.InterNetwork);
            r.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            r.Client.Bind(new IPEndPoint(IPAddress.Any, Port));
            if (IsMulticast(multicastaddress))
                r.JoinMulticastGroup(multicastaddress);
            return r;
        }

        static bool IsMulticast(IPAddress address)
        {
            var first = address.GetAddressBytes()[0];
            return first >= 224 && first <= 239;
        }
    }
}
