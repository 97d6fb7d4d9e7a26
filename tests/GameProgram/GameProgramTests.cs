using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.GameProgram
{
    /// <summary>
    /// The Game program (016) as it starts: its shipped App.config names the configurators, which
    /// run by name as 010's Resolver runs them, into a container that already holds what the
    /// program's start puts there first (event aggregator and region manager of Prism, the start
    /// arguments, the status bar of the shell). Then an offline login and the opening of a game, after
    /// which the main menu's screens build their view models.
    /// </summary>
    [Collection("Game")]
    public class GameProgramTests : ClientCommonTestBase
    {
        internal static IUnityContainer StartFromShippedConfig()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "016_RENTELIOSelderexGuiGame")))
                dir = dir.Parent;
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir.FullName, "016_RENTELIOSelderexGuiGame", "App.config") };
            var section = (UnityConfigurationSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("RENTELIOSelderex.unity");

            var container = new UnityContainer();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IRegionManager>(new TestHost());
            container.RegisterInstance<IStartupArgumentsProvider>(new TestHost());
            container.RegisterType<IStatusService, TestStatus>(new ContainerControlledLifetimeManager());
            section.Configure(container);

            var configurators = container.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name).ToList();
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureTypes(container));
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureInstances(container));
            return container;
        }

        [Fact]
        public void TheShippedConfigurationGivesTheScreensTheirGameServicesOnceAGameIsOpen()
        {
            var container = StartFromShippedConfig();
            var config = container.Resolve<IClientConfiguration>();
            Directory.CreateDirectory(Path.GetDirectoryName(config.UsersFileName));
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(config.UsersFileName);
            var login = container.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);

            var gameId = new GameIdentification(9001, 25, 5101);
            var doc = GameXml.Doc(1);
            doc.Root.Add(new XElement("GameEvents"), new XElement("GameLog"));
            var data = new MemoryStream();
            doc.Save(data);
            container.Resolve<ILocalGameFileService>().Save(gameId, data.ToArray());
            container.Resolve<ISelectGameService>().OpenGame(gameId, false);

            Assert.NotNull(container.Resolve<IGameEventService>());
            Assert.NotNull(container.Resolve<IPenaltyService>());
            Assert.NotNull(container.Resolve<IHomeTeamService>().Team);
            Assert.NotNull(container.Resolve<IGuestTeamService>().Team);
            Assert.NotNull(container.Resolve<IIntermissionService>().CurrentPeriod);
            Assert.NotNull(container.Resolve<IGameBreakService>());
            Assert.NotNull(container.Resolve<ISettingsService>());
            Assert.NotNull(container.Resolve<IIntermissionStatisticsService>());
            Assert.True(File.Exists(config.GameFileName(gameId.SeasonId, gameId.GameNumber, null)));
        }
    }
}
