/*
 * Event with three recreate flags and IsDefault, which starts true unless a sender sets it false.
 */
namespace RENTELIO.Events.Statistics
{
    public class CreateTodaysTournaments
    {
        public bool RecreateActiveTournaments { get; set; }
        public bool RecreateTodaysTournaments { get; set; }
        public bool RecreateTodaysGames { get; set; }
        public bool IsDefault { get; set; } = true;
    }
}
