using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using Selderex.Tests.FaceOff;
using Unity;
using Xunit;

namespace Selderex.Tests.FaceOffProgram
{
    /// <summary>
    /// The FaceOff program (015) started from the App.config it ships (TestHost.StartProgram), logged
    /// in offline and with the game's FaceOff file open (FaceOffTestBase). A wrong type or configurator
    /// name in that file fails the start here.
    /// </summary>
    public class FaceOffProgramTests : FaceOffTestBase
    {
        [Fact]
        public void AfterLogInAndOpeningAGameTheViewModelsGetTheirClientServices()
        {
            // What MainVM, RegisterZoneEntryPopupVM, GameInfoVM and SettingsVM resolve; the clock is on by default.
            Assert.True(FaceOffs.UsePossession);
            Assert.NotEmpty(FaceOffs.AvailableZoneEntryTypes);
            Assert.Equal(5101, Program.Resolve<IGameInformationService>().GameNumber);
            Assert.True(Program.Resolve<ISettingsService>().GetSettings().UseInternalClock);
            Assert.NotNull(Program.Resolve<IGameClockService>());
        }
    }
}
