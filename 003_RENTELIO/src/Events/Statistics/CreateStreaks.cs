/*
 * Event with a game id and an optional tournament streaks id to invalidate.
 */
namespace RENTELIO.Events.Statistics
{
    public class CreateStreaks
    {
        public int GameId { get; set; }
        public int? InvalidateTournamentStreaksId { get; set; }
    }
}
