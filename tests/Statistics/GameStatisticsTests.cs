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
        static IGameStatistics Create() => new GameStatisticsFactory().Create(new Dictionary<ClientEnums.Type, byte[]>
        {
            [ClientEnums.Type.Game] = GameXml.Bytes(GameFileTests.GameClient, GameFileTests.PlayedFirstPeriod()),
            [ClientEnums.Type.FaceOff] = GameXml.Bytes(FaceOffFileTests.FaceOffClient, FaceOffFileTests.TwoFaceOffsAndPossession),
            [ClientEnums.Type.ToIHome] = GameXml.Bytes(ToIFileTests.ToIHome, GameXml.SidePeriod1, ToIFileTests.Shift(0, "In", 10), ToIFileTests.Shift(45, "Out", 10)),
        });

        [Fact]
        public void TheFactoryJoinsTheFilesOfOneGame()
        {
            var stat = Create();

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
            var bytes = new XMLStatisticsCreator(Create()).Run().ToArray();
            var game = XDocument.Load(new System.IO.MemoryStream(bytes)).Root.Element("Game");

            Assert.Equal("1", game.Attribute("GoalsHome").Value);
            Assert.Equal("8", game.Attribute("ShotsHome").Value);
            Assert.Equal("2", game.Attribute("PimGuest").Value);
            Assert.Equal("1", game.Element("Penalties").Element("P2").Attribute("Guest").Value);
            Assert.Equal("1", game.Element("FaceOffs").Element("Total").Attribute("WonGuest").Value);
            Assert.Equal("40", game.Element("Possession").Element("Total").Attribute("PrcIntHome").Value);
            var goal = game.Element("Events").Elements("Event").Single(x => x.Attribute("EventType").Value == "3");
            Assert.Equal("12", goal.Element("Goal").Attribute("Scorer").Value);
            // Time on ice comes from the ToI file.
            var skater = game.Element("PlayerStatistics").Elements().Single(x => x.Attribute("PlayerId").Value == "12");
            Assert.Equal("00:45", skater.Element("SkaterGame").Attribute("MIP").Value);
        }
    }
}
