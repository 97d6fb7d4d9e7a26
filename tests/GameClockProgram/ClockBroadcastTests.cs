using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Impl;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Common;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Server;
using Unity;
using Unity.Lifetime;
using Xunit;
using ConnectedComputer = RENTELIO.Selderex.Proxy.Services.GameClock.ConnectedComputer;

namespace Selderex.Tests.GameClockProgram
{
    /// <summary>
    /// The stand-alone clock (018) and the programs that listen to it on the same computer, each
    /// started from the App.config it ships and reading its broadcast section from that file; and
    /// the connections that the FaceOff and Game programs keep to the computers subscribing to the
    /// clock of a game opened from the stand-in.
    /// </summary>
    public class ClockBroadcastTests : ClientCommonTestBase
    {
        /// <summary>
        /// A program's application configuration is the App.config it ships; 010's ConfigProvider
        /// reads the test process's own, so this one takes its place.
        /// </summary>
        class ShippedConfig : IConfigProvider
        {
            readonly Configuration _Config;

            public ShippedConfig(string program)
            {
                _Config = TestHost.ProgramConfiguration(program);
            }

            public IConfig GetConfig(string name, bool mandatory = true) => (IConfig)_Config.GetSection(name);
        }

        static IUnityContainer Start(string program, Action<IUnityContainer> registerTypes = null)
        {
            var container = TestHost.StartProgram(program, null, registerTypes);
            container.RegisterInstance<IConfigProvider>(new ShippedConfig(program));
            return container;
        }

        [Fact]
        public void TwoProgramsListeningOnThisComputerBothGetTheStandAloneClocksUpdate()
        {
            // The receivers as 006's GameTimeService of the Shots and ToI programs opens and reads them.
            var receivers = new[] { "020_RENTELIOSelderexGuiShots", "021_RENTELIOSelderexGuiToI" }
                .Select(x => (IBroadcastService)Start(x).Resolve<IInternalBroadcastService>()).ToList();
            receivers.ForEach(x => x.reInitReceiver());

            var clock = Start("018_RENTELIOSelderexGuiGameClockStan",
                x => x.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager())).Resolve<IGameClockService>();
            clock.Initialize(Periods.CreateDefaultSetup(), null, 45);

            foreach (var receiver in receivers)
            {
                var update = Task.Run(() =>
                {
                    while (receiver.Receive().DeSerializeXml<ClockUpdateInfo>()?.GameNumber != 45)
                    {
                    }
                });
                Assert.True(update.Wait(TimeSpan.FromSeconds(10)));
            }
        }

        [Fact]
        public void AComputerThatLeavesTheClocksSubscribersHasItsConnectionClosedByTheFaceOffAndGamePrograms()
        {
            using var server = new StandInServer();
            // The subscribing computer, listening on the TCP port of the programs' broadcast section.
            var computer = new TcpListener(IPAddress.Loopback, 52112);
            computer.Start();
            try
            {
                foreach (var program in new[] { "015_RENTELIOSelderexGuiFaceOff", "016_RENTELIOSelderexGuiGame" })
                {
                    // Game 5101 sends its clock; the program's main view model resolves the service.
                    var opened = OpenGameTests.OpenGame(server, program, null);
                    opened.Resolve<ISendExternalClockUpdateService>();
                    var subscribers = opened.Resolve<IEventAggregator>().GetEvent<GameClockSubscribersChanged>();
                    var shots = new ConnectedComputer { IPAddress = "127.0.0.1", ClientType = ClientEnums.Type.ShotsHome };
                    subscribers.Publish(new GameClockSubscribersChanged { Clients = new List<ConnectedComputer> { shots } });
                    using var connection = computer.AcceptTcpClient();

                    subscribers.Publish(new GameClockSubscribersChanged { Clients = new List<ConnectedComputer>() });
                    connection.ReceiveTimeout = 10000;
                    Assert.Equal(0, connection.GetStream().Read(new byte[1], 0, 1));
                }
            }
            finally
            {
                computer.Stop();
            }
        }
    }
}
