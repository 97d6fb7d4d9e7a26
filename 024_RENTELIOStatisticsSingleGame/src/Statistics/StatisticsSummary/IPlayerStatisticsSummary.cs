/*
 * Describes one player's summary statistics, which are filled from either a PlayerBase or an
 * XElement and then read through integer counters, computed totals and a few display strings.
 * PIMDisplay, FOPercentUnofficialDisplay and MIPDisplay are strings, so their formatting belongs
 * to the implementation, while every other statistic is an int.
 */
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    public interface IPlayerStatisticsSummary
    {
        PlayerSummary SummaryPlayer { get; }
        void ApplyPlayerStats(PlayerBase playerstat);
        /// <summary>
        /// Unlike the void ApplyPlayerStats overloads, this returns an IPlayerStatisticsSummary, so
        /// an implementation can build a separate summary instead of changing this one.
        /// </summary>
        IPlayerStatisticsSummary GetNewStats(PlayerBase playerstat);
        void ApplyPlayerStats(XElement element);
        Goalkeeper GKStat { get; }
        int GP { get; }
        int Goals { get; }
        int Assists { get; }
        int TotalPoints { get; }
        string PIMDisplay { get; }
        int Plus { get; }
        int Minus { get; }
        int PlusMinus { get; }
        int SOGDisplay { get; }
        int FOWonUnofficialDisplay { get; }
        int FOLostUnofficialDisplay { get; }
        int FOTotalUnofficial { get; }
        int FOPlusMinusUnofficial { get; }
        string FOPercentUnofficialDisplay { get; }
        int TWY { get; }
        int GWY { get; }
        int SCGZoneA { get; }
        int SCSOGZoneA { get; }
        int SCSPGZoneA { get; }
        int SCSBLZoneA { get; }
        int PPGF { get; }
        int PPAssist { get; }
        int PPTotalPoints { get; }
        int SHGF { get; }
        int SHAssist { get; }
        int SHTotalPoints { get; }
        int HitsFor { get; }
        int HitsAgainst { get; }
        string MIPDisplay { get; }
        int SIP { get; }
        int Shifts { get; }
    }
}
