/*
 * Builds Game client files from shared event lists through GameXml and checks what GameFile
 * computes: results, goal, shot and penalty-minute figures, power plays, the display list and the
 * current game situation, as well as how an added event, an edit or a delete rebuilds them and
 * which errors a broken file raises. Events get ids 1, 2, 3 in list order, so the three Rosters
 * entries are events 1 to 3 and the next event is 4. Rosters, Period and HomeGoal also feed the
 * FaceOff possession test.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Types.Infrastructure.Messages;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// The Game client's file (008 LocalGameFile, 004 UpdateGameFileScript: new GameFile(doc)).
    /// </summary>
    public class GameFileTests
    {
        /// <summary>
        /// Client type number given to GameXml for every Game file built here.
        /// </summary>
        public const int GameClient = 1;

        /// <summary>
        /// Home (team 1) has goalkeeper 11 and player 12, the guest (team 2) goalkeeper 21 and
        /// player 22; the third entry puts the game in progress.
        /// </summary>
        public static readonly string[] Rosters =
        {
            """TeamRoster|TeamId="1"|<TeamRoster><PlayersInGame><PlayerInGame PlayerId="11" Line="GK" Position="GK" Starts="1" /><PlayerInGame PlayerId="12" Line="One" Position="LW" /></PlayersInGame></TeamRoster>""",
            """TeamRoster|TeamId="2"|<TeamRoster><PlayersInGame><PlayerInGame PlayerId="21" Line="GK" Position="GK" Starts="1" /><PlayerInGame PlayerId="22" Line="One" Position="LW" /></PlayersInGame></TeamRoster>""",
            """GameStatus||<GameStatus Status="InProgress" />""",
        };

        /// <summary>
        /// A later Period event with the same number and a new status updates that period, as
        /// InProgress followed by Ended does below.
        /// </summary>
        public static string Period(int number, string status) =>
            $"""Period||<Period Number="{number}" Status="{status}" PeriodType="Regular" ActualPeriodLength="1200" />""";

        /// <summary>Home #10 scores on the guest goalkeeper at the given time.</summary>
        public static string HomeGoal(int period, int time) =>
            $"""Goal|TeamId="1" Period="{period}" Time="{time}"|<Goal GameSituation="EQ" Scorer="12" OpponentGoalie="21"><Positive P1="11" P2="12" /><Negative P1="21" P2="22" /></Goal>""";

        /// <summary>
        /// Guest player 22 takes a minor at 400 with no StartTime or EndTime; the power-play tests
        /// add those with Replace.
        /// </summary>
        public static readonly string GuestMinor =
            """Penalty|TeamId="2" Period="1" Time="400"|<Penalty PlayerId="22"><Offence OffenceId="1" TypeId="1"><Minutes Sort="1" MinutesId="1" /></Offence></Penalty>""";

        /// <summary>
        /// Goalkeeper 11 (home) faced 5 shots on goal and goalkeeper 21 (guest) faced 8, so home
        /// shot 8 times and the guest 5.
        /// </summary>
        public static readonly string ShotsAgainstGoalies =
            """GKStat||<GK PlayerId="11" Period="1" SoGA="5" /><GK PlayerId="21" Period="1" SoGA="8" />""";

        /// <summary>
        /// Events 1 to 8: the rosters and status, period 1 starting, a home goal at 300, the guest
        /// minor, the goalies' shots and period 1 ending.
        /// </summary>
        public static string[] PlayedFirstPeriod() =>
            Rosters.Concat(new[] { Period(1, "InProgress"), HomeGoal(1, 300), GuestMinor, ShotsAgainstGoalies, Period(1, "Ended") }).ToArray();

        [Fact]
        public void AGameFileGivesResultPeriodResultsGoalsShotsPenaltyMinutesAndTheDisplayList()
        {
            var file = new GameFile(GameXml.Doc(GameClient, PlayedFirstPeriod()));
            var stat = file.Game.Statistics;

            // One home goal in the only period gives 1 - 0, with the period score 1-0 in brackets;
            // shots 8-5 come from the goalies' SoGA, home first, and penalty minutes 0:2 from the
            // single guest minor.
            Assert.Equal("1 - 0 (1-0)", stat.FullResultDisplay);
            Assert.Equal(1, stat.HomeStat.GoalFor);
            Assert.Equal(1, stat.GuestStat.GoalAgainst);
            Assert.Equal("8-5", stat.SOGABDisplay);
            Assert.Equal("0:2", stat.PIMABDisplay);
            // PlayedFirstPeriod has eight events numbered from 1, so the last id is 8.
            Assert.Equal(8, file.LastEventId);

            var types = file.Game.DisplayList.Select(x => x.Type).ToList();
            Assert.Contains(DisplayEventType.Goal, types);
            Assert.Contains(DisplayEventType.Penalty, types);
        }

        [Fact]
        public void GoalsAgainstCountOnceThePeriodHasEndedAndAnAddedEventRebuildsTheStatistics()
        {
            var events = PlayedFirstPeriod();
            // The final Period Ended event is left out, so the goal counts as against the guest
            // but not yet as one from an ended period.
            var file = new GameFile(GameXml.Doc(GameClient, events.Take(events.Length - 1).ToArray()));
            Assert.Equal(1, file.Game.Statistics.GuestStat.GoalAgainst);
            Assert.Equal(0, file.Game.Statistics.GuestStat.GoalAgainstEnded);

            // The left-out event is added back with id 8, continuing the numbering after the seven
            // loaded, and AddEvent rebuilds the statistics.
            file.AddEvent(GameXml.Event(events.Length, events.Last()));

            Assert.Equal(1, file.Game.Statistics.GuestStat.GoalAgainstEnded);
        }

        /// <summary>
        /// With shots and face-offs kept by period, the Game client writes one Player element per
        /// period in a single PlayerStat event: each period's figures are kept.
        /// </summary>
        [Fact]
        public void PlayerShotsKeptByPeriodAddUpOverThePeriods()
        {
            var doc = GameXml.Doc(GameClient, Rosters.Concat(new[] { Period(1, "Ended"), Period(2, "InProgress"),
                """PlayerStat||<Player PlayerId="12" Period="1" SOG="2" /><Player PlayerId="12" Period="2" SOG="3" />""" }).ToArray());
            // Switches the setup to shots by period before parsing, so player 12's two Player
            // elements count as separate period figures: 2 + 3 = 5.
            doc.Descendants("IntermissionStatistics").Single().SetAttributeValue("UseShotsByPeriod", "1");
            var file = new GameFile(doc);

            Assert.Equal(5, file.Game.Statistics.HomeStat.PlayerStat.Single(x => x.Player.Id == 12).ShotsOnGoal);
        }

        [Fact]
        public void AnEditReplacesTheGoalItNamesAndADeleteRemovesIt()
        {
            // The goal at 300 is event 5, and event 6 edits it to time 500 instead of adding a
            // second goal.
            var file = new GameFile(GameXml.Doc(GameClient, Rosters.Concat(new[] { Period(1, "InProgress"), HomeGoal(1, 300),
                HomeGoal(1, 500).Replace("Time=\"500\"", "Time=\"500\" EditEventId=\"5\"") }).ToArray()));
            Assert.Equal(1, file.Game.Statistics.HomeStat.GoalFor);
            Assert.Equal(500, file.Game.DisplayList.Single(x => x.Type == DisplayEventType.Goal).TimeInPeriod);

            // Event 7 deletes event 5, and with it the edit of that goal, so no goal is left.
            file.AddEvent(GameXml.Event(7, "Goal|DeleteEventId=\"5\"|"));

            Assert.Equal("0 - 0", file.Game.Statistics.ResultDisplay);
        }

        [Fact]
        public void ABrokenFileGivesTheParsersOwnError()
        {
            var gap = GameXml.Doc(GameClient, Rosters);
            // The ids become 1, 2, 5, and the gap after 2 breaks the numbering.
            gap.Root.Elements("GameEvent").Last().SetAttributeValue("Id", 5);
            Assert.Contains("Event Numbering error", Assert.Throws<ValidationException>(() => new GameFile(gap)).Message);

            // A type number the enum lacks reaches the factory; a name it lacks fails on reading.
            Assert.Contains("Could not handle event of type", Assert.Throws<ValidationException>(() => GameFile.Create(GameXml.Bytes(GameClient, "99||"))).Message);
            // Here the exception type is ArgumentNullException, not the parser's
            // ValidationException.
            Assert.Throws<System.ArgumentNullException>(() => GameFile.Create(GameXml.Bytes(GameClient, "Foul||")));
        }

        /// <summary>
        /// Guest minor from 6:40, ended by the home power-play goal at 7:40 (the Game client writes
        /// the end time): one opportunity, one minute of power play, one power-play goal.
        /// </summary>
        [Fact]
        public void AMinorGivesTheOpponentAPowerPlayAndItsGoalCountsAsPowerPlayGoal()
        {
            // TPP is in seconds: EndTime 460 minus StartTime 400 gives 60, and the goal at 460
            // marked PP1 is the power-play goal.
            var file = new GameFile(GameXml.Doc(GameClient, Rosters.Concat(new[] { Period(1, "InProgress"),
                GuestMinor.Replace("MinutesId=\"1\"", "MinutesId=\"1\" StartTime=\"400\" EndTime=\"460\""),
                HomeGoal(1, 460).Replace("\"EQ\"", "\"PP1\""), Period(1, "Ended") }).ToArray()));

            var home = file.Game.Statistics.HomeStat;
            Assert.Equal(1, home.PPOP);
            Assert.Equal(1, home.PPGF);
            Assert.Equal(60, home.TPP);
        }

        [Fact]
        public void WhileTheGuestMinorRunsTheHomeTeamIsShownOnThePowerPlay()
        {
            // StartTime 400 with no EndTime keeps the minor running, and 430 is 30 seconds into
            // it, so home has five skaters against four.
            var file = new GameFile(GameXml.Doc(GameClient, Rosters.Concat(new[] { Period(1, "InProgress"),
                GuestMinor.Replace("MinutesId=\"1\"", "MinutesId=\"1\" StartTime=\"400\"") }).ToArray()));

            Assert.Equal("Powerplay (5 on 4) for HHC", file.Game.GetCurrentGameSituationOnlineDisplay(430));
        }

        [Fact]
        public void APenaltyShotOffenceWithItsPenaltyTypeIsReadWithTheSetup()
        {
            var doc = GameXml.Doc(GameClient, PlayedFirstPeriod());
            // A PSOffence added to the setup's penalty group is read as PenaltyShotOffence; the
            // result check shows that the extra setup element leaves the statistics from the
            // events unchanged.
            doc.Descendants("PenaltyGroup").Single().Add(XElement.Parse(
                """<PSOffence Id="38" Code="38" Offence="P-SHOT" Description="Penalty Shot"><Type Id="1"><M Id="1" Sort="1" /></Type></PSOffence>"""));
            var file = new GameFile(doc);

            Assert.Equal("Minor", file.Game.Setup.PenaltyGroup.PenaltyShotOffence.Types.Single().Description);
            Assert.Equal("1 - 0 (1-0)", file.Game.Statistics.FullResultDisplay);
        }
    }
}
