/*
 * Holds the regular periods' Count, SkaterCount and Length; Periods.DisplayName treats Length as
 * seconds.
 */
namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods
{
    public class Regular
    {
        public int Count { get; internal set; }
        public int SkaterCount { get; internal set; }
        public int Length { get; internal set; }
    }
}
