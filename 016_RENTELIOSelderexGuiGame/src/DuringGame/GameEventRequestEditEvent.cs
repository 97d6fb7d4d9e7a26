/*
 * Prism pub/sub event whose payload is itself: an event id, optional team side, goalkeeper and
 * penalty flags.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Game.DuringGame
{
    public class GameEventRequestEditEvent : PubSubEvent<GameEventRequestEditEvent>
    {
        public int EventId { get; set; }
        public bool? IsHomeTeam { get; set; } // Nullable
        public bool IsGKIn { get; set; }
        public bool PenaltyFinished { get; set; }
    }
}
