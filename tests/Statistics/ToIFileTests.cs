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

        public static string Shift(int time, string inOut, params int[] jerseys) => Shift(1, time, inOut, jerseys);

        public static string Shift(int period, int time, string inOut, params int[] jerseys) =>
            $"""Shift|TeamId="1" Period="{period}" Time="{time}"|<Clock IsRunning="1" /><{inOut}>{string.Concat(jerseys.Select(j => $"<Player Jersey=\"{j}\" />"))}</{inOut}>""";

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

        /// <summary>
        /// A player still on the ice is credited up to the last game clock only in the clock's own
        /// period: #10 goes on at 100 in period 1 and never off, #1 at 0 in period 2; the clock
        /// stops at 300 in period 2.
        /// </summary>
        [Fact]
        public void StillOnIceIsCreditedUpToTheLastClockOnlyInTheClocksPeriod()
        {
            var file = new ToIFile(GameXml.Doc(ToIHome, GameXml.SidePeriod1, Shift(1, 100, "In", 10),
                """Period||<Period Number="2" PeriodType="Regular" Home="Right" Guest="Left" Origin="Source" />""",
                Shift(2, 0, "In", 1), """GameClock|Period="2" Time="300"|<Clock IsRunning="0" />"""), true);
            var stats = file.Game.HomeTeam.Statistics.PlayerStat;

            var skater = stats.Single(x => x.Player.Jerseynumber == 10);
            Assert.Equal(0, skater.ToI);
            Assert.Equal(0, skater.Shifts);
            var goalkeeper = stats.Single(x => x.Player.Jerseynumber == 1);
            Assert.Equal(300, goalkeeper.ToI);
            Assert.Equal(1, goalkeeper.Shifts);
        }
    }
}
