// Stand-in for the game server (not part of this code): a relay in front of Mono's net.tcp
// listener. Mono closes a session without sending the End record (0x07) of the .NET Message
// Framing protocol. The WCF client of 002 overlooks that after a message, but not on a session
// that carried none (ProxyBase.IsAvailable opens and closes a channel, so the broadcast proxy
// would never call), so the relay sends the End record for Mono.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SelderexServer
{
    class EndRecordRelay
    {
        const int EndRecord = 0x07;

        readonly TcpListener _Listener;
        readonly IPEndPoint _Server;

        public EndRecordRelay(IPEndPoint front, IPEndPoint server)
        {
            _Listener = new TcpListener(front);
            _Server = server;
        }

        public void Start()
        {
            _Listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = _Listener.AcceptTcpClient();
                    new Thread(() => Relay(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Relay(TcpClient client)
        {
            using (client)
            using (var server = new TcpClient())
            {
                try
                {
                    server.Connect(_Server);
                    client.NoDelay = server.NoDelay = true;

                    var clientEnded = new ManualResetEvent(false);
                    var upstream = new Thread(() =>
                    {
                        try
                        {
                            CopyRecords(client.GetStream(), server.GetStream(), clientEnded);
                            server.Client.Shutdown(SocketShutdown.Send);
                        }
                        catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
                        {
                        }
                    }) { IsBackground = true };
                    upstream.Start();

                    // Mono closes its side once it has read the client's End record.
                    server.GetStream().CopyTo(client.GetStream());
                    if (clientEnded.WaitOne(0))
                        client.GetStream().WriteByte(EndRecord);
                    client.Client.Shutdown(SocketShutdown.Send);
                    upstream.Join(TimeSpan.FromSeconds(10));
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Copies the client's records to the server, and tells when the End record comes (before
        /// it goes on, so that it is known when the server answers it by closing).
        /// </summary>
        static void CopyRecords(Stream client, Stream server, ManualResetEvent ended)
        {
            int type;
            while ((type = client.ReadByte()) >= 0)
            {
                if (type == EndRecord)
                    ended.Set();
                server.WriteByte((byte)type);
                switch (type)
                {
                    case 0x00: // version
                        Copy(client, server, 2);
                        break;
                    case 0x01: // mode
                    case 0x03: // known encoding
                        Copy(client, server, 1);
                        break;
                    case 0x0B: // preamble ack
                    case 0x0C: // preamble end
                    case EndRecord:
                        break;
                    default: // via, extensible encoding, sized envelope, fault, upgrade: size-prefixed
                        Copy(client, server, CopySize(client, server));
                        break;
                }
            }
        }

        /// <summary>
        /// The size of a record: a 7-bit encoded integer, low group first.
        /// </summary>
        static int CopySize(Stream client, Stream server)
        {
            int size = 0, shift = 0, b;
            do
            {
                b = client.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                server.WriteByte((byte)b);
                size |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return size;
        }

        static void Copy(Stream client, Stream server, int count)
        {
            var buffer = new byte[Math.Min(count, 65536)];
            while (count > 0)
            {
                var read = client.Read(buffer, 0, Math.Min(count, buffer.Length));
                if (read == 0)
                    throw new EndOfStreamException();
                server.Write(buffer, 0, read);
                count -= read;
            }
        }
    }
}
