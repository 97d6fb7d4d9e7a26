/*
 * Event carrying a game id, a client type id and two flags, AffectsResult and OnlyStatsUpdate.
 */
namespace RENTELIO.Events.Game
{
    public class SaveGameStatisticsEvent
    {
        public int GameId { get; set; }
        public int ClientTypeId { get; set; }
        public bool AffectsResult { get; set; }
        public bool OnlyStatsUpdate { get; set; }
    }
}
