/*
 * Totals home and guest figures across a set of period statistics into "home-guest" display
 * strings, one per measure, all computed once in the constructor.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    using System.Collections.Generic;
    using System.Linq;

    public class PeriodSummaryStat
    {
        public string GoalForABDisplay { get; private set; }
        public string SOGABDisplay { get; private set; }
        public string PIMABDisplay { get; private set; }
        public string PPGFABDisplay { get; private set; }
        public string SHGFABDisplay { get; private set; }
        /// <summary>
        /// The constructor never assigns this, so it stays null unless a caller sets it.
        /// </summary>
        public string HitsHomeGuestDisplay { get; set; }
        public string FOWonDisplay { get; private set; }

        public PeriodSummaryStat(IEnumerable<PeriodStat> periodstats)
        {
            // With no periods, every display property stays null rather than "0-0". Each Sum
            // enumerates the sequence again, so a lazy query is re-evaluated every time.
            if (periodstats.Count() > 0)
            {
                this.GoalForABDisplay = string.Format("{0}-{1}", periodstats.Sum(x => x.Home.GoalFor), periodstats.Sum(x => x.Guest.GoalFor));
                this.SOGABDisplay = string.Format("{0}-{1}", periodstats.Sum(x => x.Home.ShotsOnGoal), periodstats.Sum(x => x.Guest.ShotsOnGoal));
                // PIS is summed before dividing by 60: periods of 90 and 90 give 180/60 = 3,
                // whereas dividing each period first would give 1 + 1 = 2.
                this.PIMABDisplay = string.Format("{0}-{1}", (periodstats.Sum(x => x.Home.PIS)) / 60, (periodstats.Sum(x => x.Guest.PIS)) / 60);
                this.PPGFABDisplay = string.Format("{0}-{1}", periodstats.Sum(x => x.Home.PPGF), periodstats.Sum(x => x.Guest.PPGF));
                this.SHGFABDisplay = string.Format("{0}-{1}", periodstats.Sum(x => x.Home.SHGF), periodstats.Sum(x => x.Guest.SHGF));
                this.FOWonDisplay = string.Format("{0}-{1}", periodstats.Sum(x => x.Home.FOWon), periodstats.Sum(x => x.Guest.FOWon));
            }
        }

    }
}
