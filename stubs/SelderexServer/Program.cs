// Stand-in for the game server (not part of this code): a console program, run with mono, that
// hosts the request/reply contracts of 022 over net.tcp (security None) on 127.0.0.1 and the port
// of its first argument, at the paths the proxies of 002 append to their base address. The duplex
// contracts (Info, GameClock) are not hosted: 002 asks them for a reliable session, which Mono's
// WCF server does not offer.
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using RENTELIO.Selderex.Broadcast.Server.Contracts;
using RENTELIO.Selderex.Server.Contracts.ClientService;
using RENTELIO.Selderex.Server.Contracts.StatisticsService;

namespace SelderexServer
{
    class Program
    {
        /// <summary>
        /// The proxies' largest message (ProxyBase.MaxMsgSize).
        /// </summary>
        const int MaxMsgSize = 10000000;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SelderexServer.exe <port>");
                return 2;
            }

            var data = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelderexServer.data.xml")).Root;
            // Mono listens on 127.0.0.2, behind the relay on 127.0.0.1 (see EndRecordRelay); it
            // does not compare the host of the addresses the clients send.
            var baseAddress = new Uri($"net.tcp://127.0.0.2:{port}/");
            var host = new ServiceHost(new SelderexService(data), baseAddress);

            // Mono opens one TCP listener per listen address and does not share a port among
            // them, so all endpoints listen at the base address; each message goes to the endpoint
            // of its address (To header) and action.
            var binding = CreateBinding();
            host.AddServiceEndpoint(typeof(ICommonClientService), binding, "CommonClient", baseAddress);
            host.AddServiceEndpoint(typeof(IGameClientService), binding, "GameClient", baseAddress);
            host.AddServiceEndpoint(typeof(IAdminToolClientService), binding, "AdminToolClient", baseAddress);
            host.AddServiceEndpoint(typeof(IStatisticsClientService), binding, "StatisticsClient", baseAddress);
            host.AddServiceEndpoint(typeof(IBroadcastClientService), binding, "BroadcastClient", baseAddress);
            host.Open();
            new EndRecordRelay(new IPEndPoint(IPAddress.Loopback, port), new IPEndPoint(IPAddress.Parse("127.0.0.2"), port)).Start();

            Console.WriteLine($"listening on {port}");

            // Runs until standard input closes or Ctrl-C.
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            new Thread(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                stop.Set();
            }) { IsBackground = true }.Start();
            stop.WaitOne();

            host.Close();
            return 0;
        }

        /// <summary>
        /// The server side of ProxyBase's request/reply binding: net.tcp, security None, no
        /// reliable session.
        /// </summary>
        static NetTcpBinding CreateBinding()
        {
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxReceivedMessageSize = MaxMsgSize,
                ReceiveTimeout = TimeSpan.FromMinutes(10),
                SendTimeout = TimeSpan.FromMinutes(10)
            };
            binding.ReaderQuotas.MaxArrayLength = MaxMsgSize;
            binding.ReaderQuotas.MaxStringContentLength = MaxMsgSize;
            return binding;
        }
    }
}
