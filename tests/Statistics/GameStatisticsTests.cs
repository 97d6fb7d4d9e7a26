/*
 * Feeds client files, keyed by client type, to GameStatisticsFactory and checks the joined
 * IGameStatistics, then the XML that XMLStatisticsCreator.Run writes from it, parsed back. Files
 * come from GameXml and the other test classes' builders. Some tests first parse a file as
 * XDocument so they can add a Setup section or a roster element, then pass its UTF-8 text on. Home
 * goalkeeper and skater are player ids 11 and 12, with jerseys #1 and #10.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// GameStatisticsFactory over several files of one game, and the XML feed that
    /// XMLStatisticsCreator writes from it.
    /// </summary>
    public class GameStatisticsTests
    {
        /// <summary>
        /// Builds game, face-off and home ToI files for one game, and gameFile swaps in a test's
        /// own game file. The ToI file puts #10 (player 12) on at 0 and off at 45, a single
        /// 45-second shift that the MIP asserts below rely on.
        /// </summary>
        static IGameStatistics Create(byte[] gameFile = null) => new GameStatisticsFactory().Create(new Dictionary<ClientEnums.Type, byte[]>
        {
            [ClientEnums.Type.Game] = gameFile ?? GameXml.Bytes(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod()),
            [ClientEnums.Type.FaceOff] = GameXml.Bytes(FaceOffFileTests.FaceOffClient, FaceOffFileTests.TwoFaceOffsAndPossession),
            [ClientEnums.Type.ToIHome] = GameXml.Bytes(ToIFileTests.ToIHome, GameXml.SidePeriod1, ToIFileTests.Shift(0, "In", 10), ToIFileTests.Shift(45, "Out", 10)),
        });

        [Fact]
        public void TheFactoryJoinsTheFilesOfOneGame()
        {
            var stat = Create();

            // 9001 is the GameInformation Id that GameXml writes into every file.
            Assert.Equal(9001, stat.GameId);
            Assert.Equal("1 - 0", stat.ResultDisplay);
            Assert.Equal(1, stat.HomeStat.GoalFor);
            Assert.Equal(1, stat.HomeStat.FaceOffWon);
            Assert.True(stat.HasPossession);
            Assert.Equal(8, stat.LastStatisticsAfffectingId[ClientEnums.Type.Game]);
        }

        [Fact]
        public void TheXmlFeedCarriesScorePenaltiesFaceOffsPossessionEventsAndPlayerFigures()
        {
            // Run's output is turned into a byte array and reloaded, so the asserts read the XML
            // exactly as written.
            var bytes = new XMLStatisticsCreator(Create()).Run().ToArray();
            // The figures sit on one Game element under the root: totals as attributes, and
            // Penalties, FaceOffs, Possession, Events and PlayerStatistics as child elements.
            var game = XDocument.Load(new System.IO.MemoryStream(bytes)).Root.Element("Game");

            Assert.Equal("1", game.Attribute("GoalsHome").Value);
            Assert.Equal("8", game.Attribute("ShotsHome").Value);
            Assert.Equal("2", game.Attribute("PimGuest").Value);
            Assert.Equal("1", game.Element("Penalties").Element("P2").Attribute("Guest").Value);
            Assert.Equal("1", game.Element("FaceOffs").Element("Total").Attribute("WonGuest").Value);
            Assert.Equal("40", game.Element("Possession").Element("Total").Attribute("PrcIntHome").Value);
            // Single fails the test unless exactly one event carries EventType 3, the one whose
            // Goal child is read next.
            var goal = game.Element("Events").Elements("Event").Single(x => x.Attribute("EventType").Value == "3");
            Assert.Equal("12", goal.Element("Goal").Attribute("Scorer").Value);
            // Time on ice comes from the ToI file.
            var skater = game.Element("PlayerStatistics").Elements().Single(x => x.Attribute("PlayerId").Value == "12");
            // MIP is minutes and seconds, so the 45-second shift from Create's ToI file shows as
            // 00:45.
            Assert.Equal("00:45", skater.Element("SkaterGame").Attribute("MIP").Value);
        }

        /// <summary>
        /// Skater #10 won 3 and lost 1 face-off by the official record, which has no zones; no
        /// face-off file was kept.
        /// </summary>
        [Fact]
        public void WithoutAFaceOffFileTheZoneFaceOffsShowADashAndNotTheFaceOffPercentage()
        {
            // Uses only a game file. The appended PlayerStat event has an empty attribute part,
            // and its Player element's FOPos and FONeg give the official record; GameXml numbers
            // it after the first-period events.
            var stat = new GameStatisticsFactory().Create(new Dictionary<ClientEnums.Type, byte[]>
            {
                [ClientEnums.Type.Game] = GameXml.Bytes(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod()
                    .Append("""PlayerStat||<Player PlayerId="12" FOPos="3" FONeg="1" />""").ToArray()),
            });

            // The won count is FOPos itself, 3.
            Assert.Equal("3", stat.HomeStat.FaceOffWonDisplay);
            Assert.Equal("-", stat.HomeStat.OffensiveFaceOffWonDisplay);
            Assert.Equal("-", stat.HomeStat.NeutralFaceOffWonDisplay);
            Assert.Equal("-", stat.HomeStat.DefensiveFaceOffWonDisplay);
        }

        /// <summary>
        /// Skater #10 comes with 10 shifts and 10:00 on ice from three earlier games; this game adds
        /// one shift of 45 seconds from the ToI file.
        /// </summary>
        [Fact]
        public void TheFeedsSkaterTotalAddsThisGamesIceTimeAndShiftsToTheEarlierGames()
        {
            // The file is parsed rather than built as bytes so that a PlayerStatisticsSummary of
            // earlier games can be attached to player 12 in the roster before it is serialized.
            var doc = GameXml.Doc(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod());
            // SIP 600 seconds is 10:00 over 10 shifts. Single fails if the roster lacks player 12
            // or holds it twice.
            doc.Descendants("Player").Single(x => x.Attribute("Id").Value == "12").Add(XElement.Parse(
                """<PlayerStatisticsSummary PlayerId="12" GP="3" G="0" A="0" PIS="0" Plus="0" Minus="0" SOG="0" FOWon="0" FOLost="0" TWY="0" GWY="0" PPG="0" PPA="0" SHG="0" SHA="0" SIP="600" Shifts="10" />"""));

            // The edited game file replaces the default one in Create, which still adds the ToI
            // file with its 45-second shift.
            var bytes = new XMLStatisticsCreator(Create(System.Text.Encoding.UTF8.GetBytes(doc.ToString()))).Run().ToArray();
            var total = XDocument.Load(new System.IO.MemoryStream(bytes)).Root.Element("Game").Element("PlayerStatistics").Elements()
                .Single(x => x.Attribute("PlayerId").Value == "12").Element("SkaterTotal");

            // 600 + 45 = 645 seconds, shown as 10:45.
            Assert.Equal("10:45", total.Attribute("MIP").Value);
            // 10 earlier shifts plus 1 makes 11. The average 645 / 11 = 58.6 seconds shows as
            // 00:58, so it is cut rather than rounded.
            Assert.Equal("11", total.Attribute("ShiftTotal").Value);
            // Ice time per shift: 645 seconds over 11 shifts.
            Assert.Equal("00:58", total.Attribute("ShiftAvg").Value);
        }

        /// <summary>
        /// The guest, with the puck from the start, enters the right zone by its face-off entry
        /// type at 10 and stays there until 50; no goal follows.
        /// </summary>
        [Fact]
        public void AFaceOffEntryAgainstCountsTheEntryThoughNoGoalFollows()
        {
            // The face-off file holds, in order, a team change, zone R, a type-5 zone entry by
            // team 2 at 10, and zone N at 50, all numbered after the period event.
            var faceOff = GameXml.Doc(FaceOffFileTests.FaceOffClient, GameXml.SidePeriod1, FaceOffFileTests.TeamChange(2, 0), FaceOffFileTests.ZoneChange(0, "R"),
                """ZoneEntry|TeamId="2" Period="1" Time="10"|<ZoneEntry Type="5" Zone="R" />""", FaceOffFileTests.ZoneChange(50, "N"));
            // GameXml's Setup has no ZoneEntryTypes, so they are added here. Id 5 is the Faceoff
            // type that the entry uses.
            faceOff.Descendants("Setup").Single().Add(XElement.Parse("""
                <ZoneEntryTypes><Type Id="1" Name="Skating" Sort="1" /><Type Id="2" Name="Pass" Sort="2" /><Type Id="3" Name="DumpIn" Sort="3" />
                <Type Id="4" Name="Shot" Sort="4" /><Type Id="5" Name="Faceoff" Sort="5" /></ZoneEntryTypes>
                """));
            var stat = new GameStatisticsFactory().Create(new Dictionary<ClientEnums.Type, byte[]>
            {
                [ClientEnums.Type.Game] = GameXml.Bytes(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod()),
                [ClientEnums.Type.FaceOff] = System.Text.Encoding.UTF8.GetBytes(faceOff.ToString()),
            });

            Assert.Equal(1, stat.GuestStat.FaceOffEntrysFor);
            // The same entry counts once for the guest and once against home.
            Assert.Equal(1, stat.HomeStat.FaceOffEntryAgainst);
        }

        /// <summary>
        /// Home #10 hits once and puts a shot on goal from the slot (positions are read in
        /// thousandths) before the game is final.
        /// </summary>
        [Fact]
        public void ReadingThePlayerFiguresAgainGivesTheSameHitsScoringChancesAndGoalieGames()
        {
            // Builds a BDCK action, then a shot on goal whose default position string from
            // ShotFileTests.Action is replaced by the same point in thousandths.
            var shots = GameXml.Doc(ShotFileTests.ShotsHome, GameXml.SidePeriod1, ShotFileTests.Action("BDCK", 1, 10, 20),
                ShotFileTests.Action("SSG", 1, 10, 30).Replace("X=\"52\" Y=\"15\"", "X=\"52000\" Y=\"15000\""));
            // BDCK is not among GameXml's action types, so it is added as type 5 with sign H.
            shots.Descendants("Setup").Single().Element("ActionTypes").Add(XElement.Parse("""<Type Id="5" Sign="H" Code="BDCK" Name="Hit" Sort="3" />"""));
            var stat = new GameStatisticsFactory().Create(new Dictionary<ClientEnums.Type, byte[]>
            {
                [ClientEnums.Type.Game] = GameXml.Bytes(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod()),
                [ClientEnums.Type.ShotsHome] = System.Text.Encoding.UTF8.GetBytes(shots.ToString()),
            });

            // The first read is discarded and the asserts use a second one, so reading again must
            // neither change nor double the figures.
            _ = stat.HomeStat.PlayerStats;
            var players = stat.HomeStat.PlayerStats;

            var skater = players.Single(x => x.Player.Id == 12);
            Assert.Equal(1, skater.HitsFor);
            Assert.Equal(1, skater.SCSOGZoneA);
            // Player 11 is the home goalkeeper (#1), dressed in this one game.
            Assert.Equal(1, players.Single(x => x.Player.Id == 11).GKStat.DressedIn);
        }
    }
}
