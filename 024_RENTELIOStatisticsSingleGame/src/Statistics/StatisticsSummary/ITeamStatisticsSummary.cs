/*
 * Holds a team's per-player summaries keyed by TeamId, updated from whole game statistics.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    public interface ITeamStatisticsSummary
    {
        int TeamId { get; }
        List<IPlayerStatisticsSummary> PlayerStats { get; }
        int GP { get; }
        void ApplyGameStatistics(IGameStatistics gamestats);
    }
}
