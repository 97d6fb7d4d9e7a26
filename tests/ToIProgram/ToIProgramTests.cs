using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using Selderex.Tests.Shots;
using Unity;
using Xunit;

namespace Selderex.Tests.ToIProgram
{
    /// <summary>
    /// The Time-on-ice program (021) started from the App.config it ships (TestHost.StartProgram),
    /// logged in offline and with the home side's file of a game open (OpenGameTestBase). A wrong
    /// type or configurator name in that file fails the start here.
    /// </summary>
    public class ToIProgramTests : OpenGameTestBase
    {
        public ToIProgramTests() : base("021_RENTELIOSelderexGuiToI", NewGameFile((int)ClientEnums.Type.ToIHome))
        {
        }

        [Fact]
        public void AfterLogInAndOpeningAGameTheViewModelsGetTheirClientServices()
        {
            // What ToIVMBase and the view models of MainView resolve.
            Assert.True(Container.Resolve<ITimeOnIceService>().IsHomeClient);
            Assert.NotNull(Container.Resolve<IShiftService>());
            Assert.NotNull(Container.Resolve<IPlayerSelectorServiceHome>());
            Assert.NotNull(Container.Resolve<IPlayerInfoServiceHome>());
            Assert.NotNull(Container.Resolve<IGroupService>());
            Assert.NotNull(Container.Resolve<IOutOfGameService>());
            Assert.NotNull(Container.Resolve<IEventService>());
            Assert.NotNull(Container.Resolve<IIntermissionService>());
            Assert.NotNull(Container.Resolve<IGameTimeService>());
            Assert.NotNull(Container.Resolve<IHomePlayersOnIceService>());
            Assert.NotNull(Container.Resolve<IChatService>());
            Assert.NotNull(Container.Resolve<ISettingsService>());
            Assert.NotNull(Container.Resolve<IReportsService>());
            Assert.NotNull(Container.Resolve<IGameInformationService>());
        }
    }
}
