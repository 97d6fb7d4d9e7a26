using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// The light files that 006 InfoClient holds (ShotLightFileHome/Guest, FOLightFile) and
    /// reads through their Game.
    /// </summary>
    public class LightFileTests
    {
        public const int ShotsHomeLight = 9;
        public const int FaceOffLight = 11;

        static string Action(int typeId, int team, int jersey, int goalie, string extra = "") =>
            $"""Action|TeamId="{team}" Period="1" Time="100"|<Action ActionTypeId="{typeId}" PlayerJersey="{jersey}" OpponentJersey="{goalie}" OpponentGoals="0" CreatedAt="{GameXml.Created}" {extra}/>""";

        /// <summary>Action type ids are the setup's: 1 goal, 2 shot on goal.</summary>
        [Fact]
        public void AShotLightFileCountsShotsOnGoalAndGoals()
        {
            var file = ShotLightFile.Create(GameXml.Bytes(ShotsHomeLight,
                Action(2, 1, 10, 30), Action(1, 1, 10, 30), Action(2, 2, 20, 1)));

            var stat = file.Game.Statistics;
            Assert.Equal(2, stat.HomeStat.ShotsOnGoal);
            Assert.Equal(1, stat.HomeStat.GoalFor);
            Assert.Equal(1, stat.GuestStat.ShotsOnGoal);
        }

        /// <summary>A period event is replayed, but only actions move the last statistics event id.</summary>
        [Fact]
        public void AShotLightFileReplaysAPeriodEventWithoutCountingItAsAStatisticsEvent()
        {
            var file = ShotLightFile.Create(GameXml.Bytes(ShotsHomeLight,
                Action(2, 1, 10, 30), "Period||<Period Number=\"1\" PeriodType=\"1\" />"));

            Assert.Equal(GameEnums.PeriodType.Regular, file.Game.Periods.Single().Type);
            Assert.Equal(2, file.LastEventId);
            Assert.Equal(1, file.LastStatisticsAffectingEventId);
        }

        /// <summary>The shot at 50 is entered five minutes after the goal at 100.</summary>
        [Fact]
        public void AShotLightFileListsAShotEnteredLaterByItsGameTime()
        {
            var file = ShotLightFile.Create(GameXml.Bytes(ShotsHomeLight, Action(1, 1, 10, 30, "Time=\"100\" ")));
            file.AddEvent(GameXml.Event(2, Action(2, 1, 10, 30, "Time=\"50\" ").Replace("19:00", "19:05")));

            Assert.Equal(new int?[] { 50, 100 }, file.Game.DisplayList.Select(x => x.TimeInPeriod));
        }

        /// <summary>
        /// The home team's light store holds its own goal and none against it. The store takes
        /// the situation from the game file at each action's time.
        /// </summary>
        [Fact]
        public void TheShotLightStoreAskedForTheOpponentGivesTheCountsAgainstTheTeam()
        {
            const string time = "Time=\"100\" ";
            var file = ShotLightFile.Create(GameXml.Bytes(ShotsHomeLight,
                Action(2, 1, 10, 30, time), Action(1, 1, 10, 30, time), Action(2, 2, 20, 1, time)));
            file.Game.Statistics.UpdateShotStore(new GameFile(GameXml.Doc(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod())).Game);

            var store = file.Game.Statistics.HomeStat.ShotsStore;
            Assert.Equal(1, store[true, GameEnums.ActionType.G, GameEnums.GameSituation.EQ]);
            Assert.Equal(0, store[false, GameEnums.ActionType.G, GameEnums.GameSituation.EQ]);
        }

        [Fact]
        public void AFaceOffLightFileCountsFaceOffsWonPerTeam()
        {
            var file = FOLightFile.Create(GameXml.Bytes(FaceOffLight,
                FaceOffFileTests.FaceOff(1, 0, "N", 10, 20), FaceOffFileTests.FaceOff(1, 30, "L", 10, 20), FaceOffFileTests.FaceOff(2, 60, "R", 20, 10)));

            var stat = file.Game.Statistics;
            Assert.Equal(2, stat.HomeStats.TotalFO.Won);
            Assert.Equal(1, stat.GuestStats.TotalFO.Won);
            Assert.Equal("2-1", stat.PeriodResultDisplay);
        }

        /// <summary>The face-off at 30 is entered five minutes after the one at 60.</summary>
        [Fact]
        public void AFaceOffLightFileListsAFaceOffEnteredLaterByItsGameTime()
        {
            var file = new FOLightFile(GameXml.Doc(FaceOffLight, FaceOffFileTests.FaceOff(1, 60, "N", 10, 20)));
            var late = GameXml.Event(2, FaceOffFileTests.FaceOff(2, 30, "L", 20, 10));
            late.SetAttributeValue("CreatedAt", "20250920 19:05:00");
            file.AddEvent(late);

            Assert.Equal(new int?[] { 30, 60 }, file.Game.DisplayList.Select(x => x.TimeInPeriod));
            Assert.Equal(2, file.Game.DisplayList.Single(x => x.TimeInPeriod == 60).MainSort);
        }
    }
}
