// Stand-in for the game server (not part of this code): a relay in front of Mono's net.tcp
// listener. Mono closes a session without sending the End record (0x07) of the .NET Message
// Framing protocol. The WCF client of 002 overlooks that after a message, but not on a session
// that carried none (ProxyBase.IsAvailable opens and closes a channel, so the broadcast proxy
// would never call), so the relay sends the End record for Mono.
// Under load Mono's listener now and then accepts a connection and never reads it. The relay therefore
// keeps the client's preamble and, where Mono does not acknowledge it in time, hands it to a new
// connection; nothing but the preamble has been sent by then, so the client sees one connection.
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

        const int PreambleEnd = 0x0C;
        const int PreambleAck = 0x0B;
        const int Connects = 4;
        static readonly TimeSpan AckWait = TimeSpan.FromSeconds(3);

        void Relay(TcpClient client)
        {
            using (client)
            {
                TcpClient server = null;
                try
                {
                    client.NoDelay = true;
                    var preamble = ReadPreamble(client.GetStream());
                    for (int i = 0; i < Connects && server == null; i++)
                        server = Acknowledged(preamble, client.GetStream());
                    if (server == null)
                        return;
                    server.NoDelay = true;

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
                finally
                {
                    server?.Close();
                }
            }
        }

        /// <summary>
        /// The client's records up to the end of its preamble (version, mode, via, encoding).
        /// </summary>
        static byte[] ReadPreamble(Stream client)
        {
            var preamble = new MemoryStream();
            using (var ignored = new ManualResetEvent(false))
            {
                int type;
                do
                {
                    type = CopyRecord(client, preamble, ignored);
                } while (type >= 0 && type != PreambleEnd);
            }
            return preamble.ToArray();
        }

        /// <summary>
        /// Connects to Mono, sends it the preamble and passes its acknowledgement to the client;
        /// null where Mono leaves the connection unread.
        /// </summary>
        TcpClient Acknowledged(byte[] preamble, Stream client)
        {
            var server = new TcpClient();
            try
            {
                server.Connect(_Server);
                server.GetStream().Write(preamble, 0, preamble.Length);
                server.Client.ReceiveTimeout = (int)AckWait.TotalMilliseconds;
                var ack = server.GetStream().ReadByte();
                server.Client.ReceiveTimeout = 0;
                if (ack < 0)
                    throw new EndOfStreamException();
                client.WriteByte((byte)ack);
                return server;
            }
            catch (IOException)
            {
                server.Close();
                return null;
            }
        }

        /// <summary>
        /// Copies the client's records to the server, and tells when the End record comes (before
        /// it goes on, so that it is known when the server answers it by closing).
        /// </summary>
        static void CopyRecords(Stream client, Stream server, ManualResetEvent ended)
        {
            while (CopyRecord(client, server, ended) >= 0)
            {
            }
        }

        /// <summary>
        /// Copies one record and gives its type; -1 when the client has closed.
        /// </summary>
        static int CopyRecord(Stream client, Stream server, ManualResetEvent ended)
        {
            int type = client.ReadByte();
            if (type < 0)
                return type;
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
                case PreambleAck:
                case PreambleEnd:
                case EndRecord:
                    break;
                default: // via, extensible encoding, sized envelope, fault, upgrade: size-prefixed
                    Copy(client, server, CopySize(client, server));
                    break;
            }
            return type;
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
