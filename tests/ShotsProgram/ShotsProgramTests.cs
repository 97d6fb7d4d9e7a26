using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Selderex.Client.Shots.Contracts;
using Selderex.Tests.Shots;
using Unity;
using Xunit;

namespace Selderex.Tests.ShotsProgram
{
    /// <summary>
    /// The Shots program (020) started from the App.config it ships (TestHost.StartProgram), logged in offline
    /// and with the home side's file of a game open (OpenGameTestBase). A wrong type or configurator
    /// name in that file fails the start here.
    /// </summary>
    public class ShotsProgramTests : OpenGameTestBase
    {
        public ShotsProgramTests() : base("020_RENTELIOSelderexGuiShots", NewGameFile((int)ClientEnums.Type.ShotsHome))
        {
        }

        [Fact]
        public void AfterLogInAndOpeningAGameTheViewModelsGetTheirClientServices()
        {
            // What the view models of MainView, the shot popup, the player selection and the dialogs resolve.
            Assert.True(Container.Resolve<ISelectTeamService>().IsHomeClient);
            Assert.NotEmpty(Container.Resolve<IShotService>().ActionTypes(false));
            Assert.NotEmpty(Container.Resolve<IHomePlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.All));
            Assert.NotEmpty(Container.Resolve<IGuestPlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.All));
            Assert.NotNull(Container.Resolve<ISettingsService>().GetSettings());
            Assert.NotNull(Container.Resolve<IIntermissionService>().CurrentPeriod);
            Assert.NotNull(Container.Resolve<IGameTimeService>());
            Assert.NotNull(Container.Resolve<IGameInformationService>());
            Assert.NotNull(Container.Resolve<IInfoClient>());
            Assert.NotNull(Container.Resolve<IRinkImageCreator>());
            Assert.NotNull(Container.Resolve<IGKImageCreator>());
            Assert.NotNull(Container.Resolve<IHomePlayersOnIceService>());
            Assert.NotNull(Container.Resolve<IGuestPlayersOnIceService>());
            Assert.NotNull(Container.Resolve<IReportsService>());
            Assert.NotNull(Container.Resolve<ISupportProvider>());
        }
    }
}
