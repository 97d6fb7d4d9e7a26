using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Impl;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Infrastructure;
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
        static string ShippedConfig()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Selderex.sln")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "018_RENTELIOSelderexGuiGameClockStan", "App.config");
        }

        static IUnityContainer StartProgram()
        {
            var container = new UnityContainer();
            var host = new TestHost();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IRegionManager>(host);
            container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IStartupArgumentsProvider>(host);

            var file = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = ShippedConfig() }, ConfigurationUserLevel.None);
            ((UnityConfigurationSection)file.GetSection("RENTELIOSelderex.unity")).Configure(container);
            var configurators = container.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name).ToList();
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureTypes(container));
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureInstances(container));
            return container;
        }

        [Fact]
        public void TheClockAndTestScreensGetTheirClientServices()
        {
            var program = StartProgram();

            // PeriodsVM, SendTestVM and 017's clock view models share one clock; ReceiveTestVM listens
            // on the internal broadcast.
            var clock = program.Resolve<IGameClockService>();
            Assert.Same(clock, program.Resolve<IGameClockService>());
            Assert.NotNull(program.Resolve<IInternalBroadcastService>());
        }
    }
}
