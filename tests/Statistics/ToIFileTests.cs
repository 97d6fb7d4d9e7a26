using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI;
using Xunit;

namespace Selderex.Tests.Statistics
{
    /// <summary>
    /// The ToI client's file (012 LocalGameFile: new ToIFile(doc); 004 and 005: new ToIFile(doc, home)).
    /// </summary>
    public class ToIFileTests
    {
        public const int ToIHome = 5;

        public static string Shift(int time, string inOut, params int[] jerseys) =>
            $"""Shift|TeamId="1" Period="1" Time="{time}"|<Clock IsRunning="1" /><{inOut}>{string.Concat(jerseys.Select(j => $"<Player Jersey=\"{j}\" />"))}</{inOut}>""";

        [Fact]
        public void AToIFileGivesPlayersOnIceAtATimeAndTimeOnIcePerPlayer()
        {
            var file = new ToIFile(GameXml.Doc(ToIHome, GameXml.SidePeriod1,
                Shift(0, "In", 1, 10), Shift(45, "Out", 10), Shift(60, "In", 10), Shift(80, "Out", 10),
                """GameClock|Period="1" Time="90"|<Clock IsRunning="0" />"""), true);
            var home = file.Game.HomeTeam;

            Assert.Equal(new[] { 1, 10 }, home.Helper.PoI.GetOnIcePoI(1, 20).Select(x => x.PoI.JerseyNo).OrderBy(x => x));
            Assert.Equal(new[] { 1 }, home.Helper.PoI.GetOnIcePoI(1, 50).Select(x => x.PoI.JerseyNo));
            var skater = home.Statistics.PlayerStat.Single(x => x.Player.Jerseynumber == 10);
            Assert.Equal(65, skater.ToI);
            Assert.Equal(2, skater.Shifts);
            // Still on the ice: counted up to the last game clock.
            Assert.Equal(90, home.Statistics.PlayerStat.Single(x => x.Player.Jerseynumber == 1).ToI);
        }

        /// <summary>
        /// A shift shorter than 10 seconds is not a shift: in at 100, out at 105.
        /// </summary>
        [Fact]
        public void AShiftUnderTenSecondsIsNotCounted()
        {
            var file = new ToIFile(GameXml.Doc(ToIHome, GameXml.SidePeriod1, Shift(100, "In", 10), Shift(105, "Out", 10)), true);

            var skater = file.Game.HomeTeam.Statistics.PlayerStat.Single(x => x.Player.Jerseynumber == 10);
            Assert.Equal(0, skater.Shifts);
            Assert.Equal(0, skater.ToI);
        }
    }
}
