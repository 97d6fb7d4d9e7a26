using FOStatistics = RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    /// <summary>
    /// Possession times of one team in its defensive, neutral and offensive zone, formatted for
    /// display.
    /// </summary>
    public class PossessionDisplay
    {
        public string DefPoss { get; set; }
        public string NeuPoss { get; set; }
        public string OffPoss { get; set; }
    }

    /// <summary>
    /// Face-offs won and lost by one team, per zone seen from that team and in total.
    /// </summary>
    public class FaceOffStatsDisplay
    {
        public FaceOffDisplay DefZone { get; set; }
        public FaceOffDisplay NeuZone { get; set; }
        public FaceOffDisplay OffZone { get; set; }
        public FaceOffDisplay Total { get; set; }
    }

    /// <summary>
    /// Icings called on one team (For) and on its opponent (Against).
    /// </summary>
    public class IcingStatsDisplay
    {
        public int For { get; set; }
        public int Against { get; set; }
    }

    public static class StatsDisplayExtensions
    {
        private static FaceOffDisplay Translate(this FOStatistics.FOStat s)
        {
            return new FaceOffDisplay() { Won = s.Won, Lost = s.Lost };
        }

        /// <summary>
        /// Whole-game face-offs of a team.
        /// </summary>
        public static FaceOffStatsDisplay TranslateFaceOff(this FOStatistics.Team t)
        {
            return new FaceOffStatsDisplay()
            {
                DefZone = t.DefensiveFO.Translate(),
                NeuZone = t.NeutralFO.Translate(),
                OffZone = t.OffensiveFO.Translate(),
                Total = t.TotalFO.Translate()
            };
        }

        /// <summary>
        /// Face-offs of a team in one period; a period without statistics (null) shows zeros.
        /// </summary>
        public static FaceOffStatsDisplay TranslateFaceOff(this FOStatistics.TeamPeriod t)
        {
            if (t == null)
            {
                return new FaceOffStatsDisplay()
                {
                    DefZone = new FaceOffDisplay(),
                    NeuZone = new FaceOffDisplay(),
                    OffZone = new FaceOffDisplay(),
                    Total = new FaceOffDisplay()
                };
            }
            return new FaceOffStatsDisplay()
            {
                DefZone = t.DefensiveFO.Translate(),
                NeuZone = t.NeutralFO.Translate(),
                OffZone = t.OffensiveFO.Translate(),
                Total = t.TotalFO.Translate()
            };
        }

        public static IcingStatsDisplay TranslateIcing(this FOStatistics.Team t)
        {
            return new IcingStatsDisplay() { For = t.IcingsFor, Against = t.IcingsAgainst };
        }

        /// <summary>
        /// Icings of a team in one period; a period without statistics (null) shows zeros.
        /// </summary>
        public static IcingStatsDisplay TranslateIcing(this FOStatistics.TeamPeriod t)
        {
            if (t == null)
            {
                return new IcingStatsDisplay();
            }
            return new IcingStatsDisplay() { For = t.IcingsFor, Against = t.IcingsAgainst };
        }
    }
}
