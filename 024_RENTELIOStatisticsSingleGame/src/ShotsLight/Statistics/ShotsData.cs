/*
 * Holds four settable counters, SPG, SBL, SOG and Goals, for one side and one situation inside
 * ShotsStore.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Statistics
{
    public class ShotsData
    {
        public int SPG { get; set; }

        // Shot Blocked
        public int SBL { get; set; }

        // Shot on Goal
        public int SOG { get; set; }

        public int Goals { get; set; }
    }
}
