/*
 * Prism event whose payload is the event class itself, carrying the WasEdited flag.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class GameEventsChangedEvent : PubSubEvent<GameEventsChangedEvent> {
        #region Properties

        public bool WasEdited { get; set; }

        #endregion
    }
}
