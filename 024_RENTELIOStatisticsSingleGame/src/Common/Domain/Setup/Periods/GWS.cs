/*
 * Holds the GWS settings that PeriodExtension fills from an optional XML element.
 */
namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods
{
    public class GWS
    {
        public bool Allow { get; internal set; }
        public int Count { get; internal set; }
        public string Name { get; internal set; }
    }
}
