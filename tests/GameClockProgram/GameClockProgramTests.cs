using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Impl;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.GameClockProgram
{
    /// <summary>
    /// The stand-alone Game Clock program (018) as its start builds its container: what its
    /// PrismApplication and RegisterTypes register first (event aggregator, region manager, client
    /// configuration, start arguments), then the RENTELIOSelderex.unity section of the App.config it
    /// ships, run as 010's Resolver runs it. A wrong type or configurator name in that file fails here.
    /// </summary>
    public class GameClockProgramTests
    {
        [Fact]
        public void TheClockAndTestScreensGetTheirClientServices()
        {
            var program = TestHost.StartProgram("018_RENTELIOSelderexGuiGameClockStan", null,
                x => x.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager()));

            // PeriodsVM, SendTestVM and 017's clock view models share one clock; ReceiveTestVM listens
            // on the internal broadcast.
            var clock = program.Resolve<IGameClockService>();
            Assert.Same(clock, program.Resolve<IGameClockService>());
            Assert.NotNull(program.Resolve<IInternalBroadcastService>());
        }
    }
}
