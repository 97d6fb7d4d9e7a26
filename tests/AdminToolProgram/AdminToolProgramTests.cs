using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Selderex.Infrastructure;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Server;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Xunit;

namespace Selderex.Tests.AdminToolProgram
{
    /// <summary>
    /// The AdminTool program (013) as its start builds its container: what its PrismApplication and
    /// shell register first (event aggregator, region manager, start arguments, status bar), then the
    /// RENTELIOSelderex.unity section of the App.config it ships, run as 010's Resolver runs it.
    /// A wrong type or configurator name in that file fails the start here.
    /// </summary>
    [Collection(StandInServer.Collection)]
    public class AdminToolProgramTests : IDisposable
    {
        readonly string _OldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string _ConfigHome = Path.Combine(Path.GetTempPath(), "selderex-tests-" + Guid.NewGuid().ToString("N"));
        readonly StandInServer _Server = new StandInServer();

        public AdminToolProgramTests()
        {
            Directory.CreateDirectory(_ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _ConfigHome);
        }

        static string ShippedConfig()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Selderex.sln")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "013_RENTELIOSelderexGuiAdminTool", "App.config");
        }

        public static IUnityContainer StartProgram(string serverAddress)
        {
            var container = new UnityContainer();
            var host = new TestHost { ArgsServerAddress = serverAddress };
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IRegionManager>(host);
            container.RegisterInstance<IStartupArgumentsProvider>(host);
            container.RegisterType<IStatusService, TestStatus>(new ContainerControlledLifetimeManager());

            var file = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = ShippedConfig() }, ConfigurationUserLevel.None);
            ((UnityConfigurationSection)file.GetSection("RENTELIOSelderex.unity")).Configure(container);
            var configurators = container.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name).ToList();
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureTypes(container));
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureInstances(container));
            return container;
        }

        [Fact]
        public void AfterLogInTheViewModelsGetTheirClientServices()
        {
            var program = StartProgram(_Server.ServiceAddress);

            // The log-in of LoginView, against the server stand-in; the server functions get its connection.
            program.Resolve<ILoginService>().LoginUser(new SELDEREXUser { Username = "admin" }, "hockey1", new Version(1, 0), Environment.OSVersion);
            Assert.NotEmpty(program.Resolve<ISearchDataProvider>().GetSeasons());

            // What the view models of the AdminTool's screens resolve.
            Assert.NotNull(program.Resolve<IGameFileService>());
            Assert.NotNull(program.Resolve<ISummaryService>());
            Assert.NotNull(program.Resolve<IGameFileUpdateService>());
            Assert.NotNull(program.Resolve<IGroupUpdateService>());
            Assert.NotNull(program.Resolve<IXSLService>());
            Assert.NotNull(program.Resolve<IOutputService>());
            Assert.NotNull(program.Resolve<IStatEntityDataService>());
            Assert.NotNull(program.Resolve<IAdminToolReportService>(new ParameterOverride("ai", program.Resolve<IAdminToolInfoClient>())));
            Assert.NotNull(program.Resolve<ISettingsService>().GetSettings());
            Assert.NotNull(program.Resolve<ISupportProvider>());
        }

        public void Dispose()
        {
            _Server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _OldConfigHome);
            Directory.Delete(_ConfigHome, true);
        }
    }
}
