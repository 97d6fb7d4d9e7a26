/*
 * Holds one period's home and guest figures and formats them as score-style strings;
 * PeriodStatList keys these records by an int.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    using System.Collections.Generic;

    public class PeriodStat
    {
        public Domain.Period Period { get; internal set; }
        public TeamPeriod Home { get; internal set; }
        public TeamPeriod Guest { get; internal set; }

        /// <summary>
        /// PeriodResultDisplay and GoalForABDisplay show the same goal counts, separated by "-" and
        /// ":" respectively.
        /// </summary>
        public string PeriodResultDisplay { get { return string.Format("{0}-{1}", Home.GoalFor, Guest.GoalFor); } }
        public string GoalForABDisplay { get { return string.Format("{0}:{1}", Home.GoalFor, Guest.GoalFor); } }
        public string PIMABDisplay
        {
            get
            {
                // In the normal branch, integer division by 60 truncates, so PIS values 270 and
                // 120 display as "4:2".
                if (this.Home.Team.Game.Setup.PenaltyGroup.HasNonEvenMinutePenalty) throw new System.NotImplementedException();
                else return string.Format("{0}:{1}", Home.PIS / 60, Guest.PIS / 60);
            }
        }
        public string SOGABDisplay { get { return string.Format("{0}-{1}", Home.ShotsOnGoal, Guest.ShotsOnGoal); } }
    }
    public class PeriodStatList : Dictionary<int, PeriodStat>
    {
        public PeriodStatList() : base() { }
    }
}
