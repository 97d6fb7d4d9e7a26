/*
 * Holds the overtime settings that PeriodExtension fills from an optional Overtime element, and
 * that Periods.DisplayName reads.
 */
namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods
{
    public class OT
    {
        public bool Allow { get; internal set; }
        public int Count { get; internal set; }
        public int SkaterCount { get; internal set; }
        public int Length { get; internal set; }
        public string Name { get; internal set; }
        /// <summary>
        /// A Count of 0 counts as unlimited. PeriodExtension leaves Count at 0 when the Count
        /// attribute is absent, and DisplayName then prints Play Off.
        /// </summary>
        public bool Unlimited => Count == 0;
        public bool SwapSides { get; internal set; }
    }
}
