/*
 * Per-situation counters of SPG, SBL, SOG and goals, filled by ShotsStore.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    public class ShotsData
    {
        public int SPG { get; set; }
        public int SBL { get; set; }
        public int SOG { get; set; }
        public int Goals { get; set; }
    }
}
