using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Impl;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Common;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.GameClockProgram
{
    /// <summary>
    /// The stand-alone clock (018) and the programs that listen to it on the same computer, each
    /// started from the App.config it ships and reading its broadcast section from that file.
    /// </summary>
    public class ClockBroadcastTests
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
    }
}
