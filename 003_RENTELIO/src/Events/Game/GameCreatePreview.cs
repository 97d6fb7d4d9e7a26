/*
 * Event with a force-update flag, an optional game id and an optional game id to invalidate.
 */
namespace RENTELIO.Events.Game
{
    public class GameCreatePreview
    {
        public bool ForceUpdate { get; set; }
        public int? GameId { get; set; }
        public int? GameIdToInvalidate { get; set; }
    }
}
