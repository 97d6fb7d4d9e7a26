/*
 * Builds small Shots client files through GameXml and checks what ShotFile reads from them: the
 * draw list, team and player shot figures, scoring chances by zone, power-play and shorthanded
 * counts, and the shots store. The tests fill that store by calling UpdateShotStore with a game
 * file's Game before reading it. Action writes every shot at the same position, X 52 and Y 15.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// The Shots client's file (011 LocalGameFile: new ShotFile(doc, null); 004: new ShotFile(doc, true)).
    /// </summary>
    public class ShotFileTests
    {
        /// <summary>
        /// Written as the file's ClientType; the first test expects such a file to be read as the
        /// home client's.
        /// </summary>
        public const int ShotsHome = 2;

        /// <summary>A shot from the home team's attacking slot (home plays left, attacks right).</summary>
        public static string Action(string code, int team, int jersey, int goalie, string extra = "", string situation = "EQ") =>
            $"""Action|TeamId="{team}" Period="1" Time="100"|<Action Code="{code}" PlayerJersey="{jersey}" OpponentJersey="{goalie}" GameSituation="{situation}" CreatedAt="100" {extra}><Position X="52" Y="15" /></Action>""";

        /// <summary>
        /// After the home side's period event, home #10 shoots on and then scores against guest
        /// keeper #30, and guest #20 shoots on home keeper #1.
        /// </summary>
        public static readonly string[] ShotsAndGoal =
        {
            GameXml.SidePeriod1,
            Action("SSG", 1, 10, 30),
            Action("G", 1, 10, 30, "OpponentGoals=\"0\""),
            Action("SSG", 2, 20, 1),
        };

        [Fact]
        public void AShotsFileGivesShotsOnGoalScoringChancesAndTheDrawList()
        {
            var file = new ShotFile(GameXml.Doc(ShotsHome, ShotsAndGoal), null);

            Assert.True(file.IsHomeClient);
            // The three actions are drawn; the period event is not.
            Assert.Equal(3, file.Game.DrawList.Count);
            var stat = file.Game.Statistics;
            // The goal counts as a shot on goal too: SSG + G = 2.
            Assert.Equal(2, stat.HomeStat.ShotsOnGoal);
            Assert.Equal(1, stat.HomeStat.GoalFor);
            Assert.Equal(1, stat.GuestStat.ShotsOnGoal);
            var chances = stat.HomeStat.ScoringChanceFor;
            Assert.Equal(1, chances.SOGTotal);
            Assert.Equal(1, chances.GTotal);
            // All shots share one position, so exactly one zone holds the chance; the test does
            // not fix which.
            Assert.Equal(1, chances.SOGZoneA + chances.SOGZoneB + chances.SOGZoneC + chances.SOGZoneD);
        }

        [Fact]
        public void APlayersScoringChanceCountsOnceInTheGameAndInItsPeriod()
        {
            var file = new ShotFile(GameXml.Doc(ShotsHome, ShotsAndGoal), null);

            var shooter = file.Game.Statistics.HomeStat.PlayerStat.Single(x => x.Player.Jerseynumber == 10);
            // Single also requires exactly one period entry, since every action is in period 1.
            Assert.Equal(1, SOGChances(shooter.ScoringChance));
            Assert.Equal(1, SOGChances(shooter.PeriodStat.Single().ScoringChance));
        }

        /// <summary>
        /// Sums shot-on-goal chances over the four zones.
        /// </summary>
        static int SOGChances(ScoringChance c) => c.SOGZoneA + c.SOGZoneB + c.SOGZoneC + c.SOGZoneD;

        /// <summary>
        /// Jersey 99 is on no roster, so the scoring-chance count skips these and only the team
        /// figures are read.
        /// </summary>
        [Fact]
        public void APowerPlayGoalCountsAsAPowerPlayGoalAndShotLikeAPowerPlayShot()
        {
            // Both actions are in PP1, and jersey 99 matches neither roster player.
            var file = new ShotFile(GameXml.Doc(ShotsHome, GameXml.SidePeriod1,
                Action("SSG", 1, 99, 30, situation: "PP1"),
                Action("G", 1, 99, 30, "OpponentGoals=\"0\"", "PP1")), null);

            var home = file.Game.Statistics.HomeStat;
            Assert.Equal(1, home.PPG);
            // The shot and the goal make 2.
            Assert.Equal(2, home.PPSOG);
        }

        /// <summary>
        /// The guest's store holds no goal of its own and the home team's goal against it.
        /// </summary>
        [Fact]
        public void TheShotsStoreAskedForTheOpponentGivesTheCountsAgainstTheTeam()
        {
            var file = new ShotFile(GameXml.Doc(ShotsHome, ShotsAndGoal), null);
            // The store is filled from the game file's Game, so this call comes before the store
            // is read.
            file.Game.Statistics.UpdateShotStore(new GameFile(GameXml.Doc(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod())).Game);

            var store = file.Game.Statistics.GuestStat.ShotsStore;
            // The indexer takes own side (true) or opponent (false), then the action type and the
            // situation.
            Assert.Equal(0, store[true, GameEnums.ActionType.G, GameEnums.GameSituation.EQ]);
            // The guest's count against is the home team's goal.
            Assert.Equal(1, store[false, GameEnums.ActionType.G, GameEnums.GameSituation.EQ]);
        }

        [Fact]
        public void AShotOnGoalWhileShorthandedCountsAsAShorthandedShot()
        {
            var file = new ShotFile(GameXml.Doc(ShotsHome, GameXml.SidePeriod1, Action("SSG", 1, 10, 30, situation: "SH1")), null);
            file.Game.Statistics.UpdateShotStore(new GameFile(GameXml.Doc(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod())).Game);

            Assert.Equal(1, file.Game.Statistics.HomeStat.ShotsStore.SOGForSH);
        }

        [Fact]
        public void AFileOfTheOtherTeamIsRefused()
        {
            // The file's client type is the home one, so passing false as the second argument
            // makes the constructor throw.
            Assert.Throws<RENTELIO.Types.Infrastructure.Messages.ValidationException>(() => new ShotFile(GameXml.Doc(ShotsHome, GameXml.SidePeriod1), false));
        }
    }
}
