using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Proxy;
using Selderex.Tests.ClientCommon;
using Unity;
using Unity.Lifetime;
using Xunit;

// The tests share the clock's broadcast port, the ApplicationData folder (XDG_CONFIG_HOME) and the
// process-wide Resolver, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selderex.Tests
{
    /// <summary>
    /// What a program's start hands to the container before the configurators run: the region
    /// manager of its shell, its start arguments and, from its own configurator, the proxy
    /// configuration.
    /// </summary>
    public class TestHost : IRegionManager, IStartupArgumentsProvider, IProxyConfiguration
    {
        public IRegionCollection Regions { get; } = new RegionCollection();

        public bool IsTestMode => true;

        public string ArgsServerAddress { get; set; }

        public string ServiceAddress => ArgsServerAddress ?? "net.tcp://127.0.0.1:52100";

        /// <summary>
        /// A start of the program of the part folder (e.g. "020_RENTELIOSelderexGuiShots") as its App's
        /// RegisterTypes does it: what Prism and the shell register first (the event aggregator, a host
        /// as region manager and start arguments, TestStatus as the status bar), what the App registers
        /// itself (registerTypes), then the RENTELIOSelderex.unity section of the App.config the program
        /// ships and the configurators it names, run as 010's UnityExtensions.Configure runs them (which
        /// reads a section of the process's own configuration only).
        /// </summary>
        public static IUnityContainer StartProgram(string program, string serverAddress = null, Action<IUnityContainer> registerTypes = null)
        {
            var section = (UnityConfigurationSection)ProgramConfiguration(program).GetSection("RENTELIOSelderex.unity");

            var container = new UnityContainer();
            var host = new TestHost { ArgsServerAddress = serverAddress };
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IRegionManager>(host);
            container.RegisterInstance<IStartupArgumentsProvider>(host);
            container.RegisterType<IStatusService, TestStatus>(new ContainerControlledLifetimeManager());
            registerTypes?.Invoke(container);

            section.Configure(container);
            var configurators = container.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name).ToList();
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureTypes(container));
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureInstances(container));
            return container;
        }

        /// <summary>
        /// The App.config that the program of the part folder ships.
        /// </summary>
        public static Configuration ProgramConfiguration(string program)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Selderex.sln")))
            {
                dir = dir.Parent;
            }
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir.FullName, program, "App.config") };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
