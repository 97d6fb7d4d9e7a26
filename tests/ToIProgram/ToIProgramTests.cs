using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.ToIProgram
{
    /// <summary>
    /// The Time-on-ice program (021) as its start builds its container: what its PrismApplication
    /// and shell register first (event aggregator, region manager, start arguments, status bar),
    /// then the RENTELIOSelderex.unity section of the App.config it ships, run as 010's Resolver
    /// runs it. A wrong type or configurator name in that file fails the start here.
    /// </summary>
    [Collection("ClientCommon")]
    public class ToIProgramTests : ClientCommonTestBase
    {
        static string ShippedConfig()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Selderex.sln")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "021_RENTELIOSelderexGuiToI", "App.config");
        }

        static IUnityContainer StartProgram()
        {
            var container = new UnityContainer();
            var host = new TestHost();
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
        public void AfterLogInAndOpeningAGameTheViewModelsGetTheirClientServices()
        {
            var program = StartProgram();
            var config = program.Resolve<IClientConfiguration>();
            var game = new GameIdentification(9001, 25, 5101);

            // Log in offline, then open the home side's file of a game, as LoginView and SelectGameView do.
            Directory.CreateDirectory(Path.GetDirectoryName(config.UsersFileName));
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(config.UsersFileName);
            var login = program.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);
            var gamefile = GameXml.Doc((int)ClientEnums.Type.ToIHome);
            gamefile.Root.Add(new XElement("GameEvents"), new XElement("GameLog"));
            var data = new MemoryStream();
            gamefile.Save(data);
            program.Resolve<ILocalGameFileService>().Save(game, data.ToArray(), GameEnums.HomeGuest.Home);
            program.Resolve<ISelectGameService>().OpenGame(game, false, FileVersion.Default, GameEnums.HomeGuest.Home);

            // What ToIVMBase and the view models of MainView resolve.
            Assert.True(program.Resolve<ITimeOnIceService>().IsHomeClient);
            Assert.NotNull(program.Resolve<IShiftService>());
            Assert.NotNull(program.Resolve<IPlayerSelectorServiceHome>());
            Assert.NotNull(program.Resolve<IPlayerInfoServiceHome>());
            Assert.NotNull(program.Resolve<IGroupService>());
            Assert.NotNull(program.Resolve<IOutOfGameService>());
            Assert.NotNull(program.Resolve<IEventService>());
            Assert.NotNull(program.Resolve<IIntermissionService>());
            Assert.NotNull(program.Resolve<IGameTimeService>());
            Assert.NotNull(program.Resolve<IHomePlayersOnIceService>());
            Assert.NotNull(program.Resolve<IChatService>());
            Assert.NotNull(program.Resolve<ISettingsService>());
            Assert.NotNull(program.Resolve<IReportsService>());
            Assert.NotNull(program.Resolve<IGameInformationService>());
        }
    }
}
