using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;

namespace Selderex.Tests.Game
{
    /// <summary>
    /// The periods of GameXml's game (three regular periods, no overtime, no shootout), set
    /// through IIntermissionService and read back by 024.
    /// </summary>
    public class PeriodTests : GameTestBase
    {
        void EndPeriodAndGoOn()
        {
            Periods.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
            Periods.SetNextPeriod();
        }

        [Fact]
        public void AfterAnEndedPeriodTheNextOneIsSet()
        {
            EndPeriodAndGoOn();

            Assert.Equal(2, Periods.CurrentPeriod.Number);
            Assert.Equal(GameEnums.PeriodStatus.NotStarted, Periods.CurrentPeriod.Status);
            Assert.Equal(2, Saved.Periods.Count);
        }

        [Fact]
        public void ThePeriodInProgressMustBeEndedFirst()
        {
            var ex = Assert.Throws<MessageException>(() => Periods.SetNextPeriod());

            Assert.Equal("Current period must be ended", ex.Messages[0].Label);
            Assert.Equal(1, Periods.CurrentPeriod.Number);
        }

        [Fact]
        public void NoPeriodFollowsTheLastRegularOneWithoutOvertime()
        {
            EndPeriodAndGoOn();
            EndPeriodAndGoOn();
            Periods.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);

            var ex = Assert.Throws<MessageException>(() => Periods.SetNextPeriod());

            Assert.Equal("No more periods allowed", ex.Messages[0].Label);
            Assert.Equal(3, Saved.Periods.Count);
        }

        /// <summary>
        /// As SettingsViewModel saves a period setup that adds one overtime of five minutes while
        /// a regular period is played: that period keeps its own length.
        /// </summary>
        [Fact]
        public void AddingAnOvertimeLeavesTheRegularPeriodsLength()
        {
            Container.Resolve<IGameInformationService>().UpdatePeriodSettings(new GamePeriodParameter
            {
                RegularPeriods = 3, RegularPeriodLength = 1200, OvertimeTypeId = 2, OvertimeName = "OT", OvertimeCount = 1, OvertimeLength = 300, OvertimeSkaterCount = 4
            });

            Assert.Equal(1200, Saved.Periods.Single(x => x.Number == 1).ActualLength);
            Assert.Equal(300, Saved.Setup.Periods.OT.Length);
        }
    }
}
