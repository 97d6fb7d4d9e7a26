using System.IO;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using Selderex.Tests.Game;
using Unity;
using Xunit;

namespace Selderex.Tests.GameProgram
{
    /// <summary>
    /// The Game program (016) started from the App.config it ships (TestHost.StartProgram), logged in
    /// offline and with a game open (GameTestBase), after which the main menu's screens build their
    /// view models. A wrong type or configurator name in that file fails the start here.
    /// </summary>
    public class GameProgramTests : GameTestBase
    {
        [Fact]
        public void TheShippedConfigurationGivesTheScreensTheirGameServicesOnceAGameIsOpen()
        {
            Assert.NotNull(Container.Resolve<IGameEventService>());
            Assert.NotNull(Container.Resolve<IPenaltyService>());
            Assert.NotNull(Container.Resolve<IHomeTeamService>().Team);
            Assert.NotNull(Container.Resolve<IGuestTeamService>().Team);
            Assert.NotNull(Container.Resolve<IIntermissionService>().CurrentPeriod);
            Assert.NotNull(Container.Resolve<IGameBreakService>());
            Assert.NotNull(Container.Resolve<ISettingsService>());
            Assert.NotNull(Container.Resolve<IIntermissionStatisticsService>());
            Assert.True(File.Exists(GameFileName));
        }
    }
}
