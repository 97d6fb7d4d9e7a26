/*
 * Groups one Period with the home and guest team figures for that period.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    using Domain;

    public class PeriodStat
    {
        public Period Period { get; internal set; }
        public TeamPeriod Home { get; internal set; }
        public TeamPeriod Guest { get; internal set; }
    }
}
