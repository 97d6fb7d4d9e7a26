/*
 * Builds FaceOff client files from event strings through GameXml.Doc and checks what FaceOffFile
 * reads from them: face-offs won per team, possession per team, possession split by score once a
 * Game file is supplied, refusal of an unknown zone, the last statistics-affecting event and the
 * setup's game-clock settings. Each event string has three bar-separated parts: the event name,
 * its header attributes and its body element.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// The FaceOff client's file (004 UpdateGameFileScript: new FaceOffFile(doc); 006 reads
    /// FaceOffFile.Game).
    /// </summary>
    public class FaceOffFileTests
    {
        /// <summary>
        /// Client type number given to GameXml for every file built in this class.
        /// </summary>
        public const int FaceOffClient = 4;

        /// <summary>
        /// Team 1 is read as home and team 2 as guest, as the HomeStat and PossessionTeam
        /// assertions show; every event these helpers build is in period 1.
        /// </summary>
        public static string FaceOff(int team, int time, string zone, int won, int lost) =>
            $"""FaceOff|TeamId="{team}" Period="1" Time="{time}"|<FaceOff Zone="{zone}" WonByJerseyNo="{won}" LostByJerseyNo="{lost}" />""";

        /// <summary>
        /// A TeamChange has an empty body: the team named holds the puck from its time until the
        /// next TeamChange.
        /// </summary>
        public static string TeamChange(int team, int time) => $"""TeamChange|TeamId="{team}" Period="1" Time="{time}"|""";

        /// <summary>Home has the puck from 0 to 40, the guest from 40 to 100.</summary>
        public static readonly string[] TwoFaceOffsAndPossession =
        {
            GameXml.SidePeriod1,
            TeamChange(1, 0),
            FaceOff(1, 0, "N", 10, 20),
            TeamChange(2, 40),
            FaceOff(2, 60, "L", 20, 10),
            TeamChange(1, 100),
        };

        [Fact]
        public void AFaceOffFileGivesFaceOffsWonPerTeamAndPossession()
        {
            // Team 1 wins the face-off at 0 with #10 over #20 and team 2 wins at 60 with #20 over
            // #10, so each side has one won and one lost, shown as 1-1.
            var stat = new FaceOffFile(GameXml.Doc(FaceOffClient, TwoFaceOffsAndPossession)).Game.Statistics;

            Assert.Equal(1, stat.HomeStat.TotalFO.Won);
            Assert.Equal(1, stat.HomeStat.TotalFO.Lost);
            Assert.Equal("1-1", stat.PeriodResultDisplay);
            // Index 0 is the whole game, as the period loop in the next test shows: home holds
            // from 0 to 40, which is 40, and the guest from 40 to the TeamChange at 100, which is
            // 60.
            Assert.Equal(40, stat.PossessionByTeam[0, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.Total].Time);
            Assert.Equal(60, stat.PossessionByTeam[0, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.Total].Time);
        }

        public static string ZoneChange(int time, string zone) => $"""ZoneChange|Period="1" Time="{time}"|<ZoneChange Zone="{zone}" />""";

        /// <summary>
        /// Home (playing left, so attacking the left zone) holds the puck there from 0 to 100 and
        /// scores at 30 (Game file): 30 seconds tied, then 70 leading, none trailing. Read as 023's
        /// possession report reads it (CreatePossessionStatistics with the Game file).
        /// </summary>
        [Fact]
        public void OffensiveZoneTimeWhileLeadingCountsAsLeadingInThePeriodAndTheGame()
        {
            // The zone is L from 0 and N from 100, the same span home holds the puck, so all 100
            // seconds of home possession count as offensive.
            var fo = new FaceOffFile(GameXml.Doc(FaceOffClient, GameXml.SidePeriod1,
                ZoneChange(0, "L"), TeamChange(1, 0), TeamChange(2, 100), ZoneChange(100, "N"))).Game;
            // The Game file supplies the score: its home goal at 30 turns home from tied to
            // leading.
            var game = new RENTELIO.Statistics.SingleGame.Game.GameFile(GameXml.Doc(GameFileTests.GameClient,
                GameFileTests.Rosters.Concat(new[] { GameFileTests.Period(1, "InProgress"), GameFileTests.HomeGoal(1, 30) }).ToArray())).Game;
            // The split by standing is read only after this call, which is given the Game file as
            // its source of the score.
            fo.CreatePossessionStatistics(game, null, null);

            var byStandings = fo.Statistics.PossessionByStandings;
            // Period 1 and the game total (0) must agree, since all play is in period 1.
            foreach (var period in new[] { 1, 0 })
            {
                // From 0 to 30 tied gives 30, from 30 to 100 leading gives 70, and there is no
                // trailing time.
                Assert.Equal(30, byStandings[period, PossessionTeam.Home, PossessionZoneType.Offensive, PossessionTeamStanding.Tied].Time);
                Assert.Equal(70, byStandings[period, PossessionTeam.Home, PossessionZoneType.Offensive, PossessionTeamStanding.Leading].Time);
                Assert.Equal(0, byStandings[period, PossessionTeam.Home, PossessionZoneType.Offensive, PossessionTeamStanding.Trailing].Time);
            }
            Assert.Equal(100, byStandings[0, PossessionTeam.Home, PossessionZoneType.Offensive, PossessionTeamStanding.Leading].Percentage);
            var summary = fo.Statistics.HomeStat.PossessionSummary;
            Assert.Equal(70, summary.OffensiveTimeLeadingGameFor);
            Assert.Equal(0, summary.OffensiveTimeTrailingGameFor);
        }

        [Fact]
        public void AFaceOffInAZoneTheSetupLacksIsRefused()
        {
            // Zone X is not among the setup's zones, so construction throws instead of passing
            // over the event.
            var ex = Assert.Throws<RENTELIO.Types.Infrastructure.Messages.ValidationException>(
                () => new FaceOffFile(GameXml.Doc(FaceOffClient, GameXml.SidePeriod1, FaceOff(1, 0, "X", 10, 20))));
            Assert.Contains("Could not handle Zone", ex.Message);
        }

        [Fact]
        public void AnIcingIsTheLastEventAffectingStatistics()
        {
            var file = new FaceOffFile(GameXml.Doc(FaceOffClient, GameXml.SidePeriod1, FaceOff(1, 0, "N", 10, 20),
                """Icing|TeamId="1" Period="1" Time="30"|<Icing Zone="L" />"""));

            // Events are numbered in list order: the side and period setup is 1, the face-off 2
            // and the icing 3.
            Assert.Equal(3, file.LastStatisticsAffectingEventId);
        }

        [Fact]
        public void TheGameClockSettingsOfTheSetupAreRead()
        {
            // The clock element is spliced in after the Possession element of the generated setup
            // text; if that text differs, Replace changes nothing and both asserts fail.
            var xml = GameXml.File(FaceOffClient).Replace("<Possession Use=\"1\" />", "<Possession Use=\"1\" /><GameClock SendToServer=\"1\" SendExtendedInfo=\"1\" />");
            var clock = new FaceOffFile(System.Xml.Linq.XDocument.Parse(xml)).Game.Setup.GameClock;

            Assert.True(clock.SendToServer);
            Assert.True(clock.SendExtendedInfo);
        }
    }
}
