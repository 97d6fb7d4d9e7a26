using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Practices.Unity.Configuration;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Utility.Configuration;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Statistics;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Selderex.Tests.FaceOffProgram
{
    /// <summary>
    /// The FaceOff program (015) as its start builds its container: what its PrismApplication and
    /// shell register first (event aggregator, region manager, start arguments, status bar), then
    /// the RENTELIOSelderex.unity section of the App.config it ships, run as 010's Resolver runs
    /// it. A wrong type, configurator or section name in that file fails the start here.
    /// </summary>
    public class FaceOffProgramTests : ClientCommonTestBase
    {
        static Configuration ShippedConfig()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Selderex.sln")))
            {
                dir = dir.Parent;
            }
            var file = Path.Combine(dir.FullName, "015_RENTELIOSelderexGuiFaceOff", "App.config");
            return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
        }

        static IUnityContainer StartProgram(Configuration file)
        {
            var container = new UnityContainer();
            var host = new TestHost();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IRegionManager>(host);
            container.RegisterInstance<IStartupArgumentsProvider>(host);
            container.RegisterType<IStatusService, TestStatus>(new ContainerControlledLifetimeManager());

            ((UnityConfigurationSection)file.GetSection("RENTELIOSelderex.unity")).Configure(container);
            var configurators = container.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name).ToList();
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureTypes(container));
            configurators.ForEach(x => container.Resolve<IContainerConfigurator>(x.Name).ConfigureInstances(container));
            return container;
        }

        [Fact]
        public void AfterLogInAndOpeningAGameTheViewModelsGetTheirClientServices()
        {
            var file = ShippedConfig();
            var program = StartProgram(file);
            var config = program.Resolve<IClientConfiguration>();
            var game = new GameIdentification(9001, 25, 5101);

            // The sections that 010's configuration services and 007's proxy configuration read.
            Assert.All(new[] { "RENTELIO.Selderex.Proxy", "RENTELIO.Selderex.Broadcast", "RENTELIO.Selderex.Gui" },
                name => Assert.IsType<ConfigHandler>(file.GetSection(name)));

            // Log in offline, then open the game's FaceOff file, as LoginView and SelectGameView do.
            Directory.CreateDirectory(Path.GetDirectoryName(config.UsersFileName));
            new XDocument(new XElement("Users", new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"),
                new XAttribute("DisplayName", "Anna A"), new XAttribute("Password", "secret".ToPasswordHash())))).Save(config.UsersFileName);
            var login = program.Resolve<ILoginService>();
            login.LoginUser(login.GetAllCachedUsers().Single(), "secret", new Version(1, 0), ConnectionEnums.ConnectionType.Local);
            var gamefile = GameXml.File(FaceOffFileTests.FaceOffClient)
                .Replace("""<Possession Use="1" />""", """<Possession Use="1" /><ZoneEntryTypes><Type Id="1" Name="Skating" Sort="1" /></ZoneEntryTypes>""")
                .Replace("</GameData>", "<GameEvents /><GameLog /></GameData>");
            program.Resolve<ILocalGameFileService>().Save(game, Encoding.UTF8.GetBytes(gamefile));
            program.Resolve<ISelectGameService>().OpenGame(game, false);

            // What MainVM, RegisterZoneEntryPopupVM, GameInfoVM and SettingsVM resolve; the clock is on by default.
            var faceoffs = program.Resolve<IFaceOffService>();
            Assert.True(faceoffs.UsePossession);
            Assert.Equal("Skating", faceoffs.AvailableZoneEntryTypes.Single().Name);
            Assert.Equal(5101, program.Resolve<IGameInformationService>().GameNumber);
            Assert.True(program.Resolve<ISettingsService>().GetSettings().UseInternalClock);
            Assert.NotNull(program.Resolve<IGameClockService>());
        }
    }
}
