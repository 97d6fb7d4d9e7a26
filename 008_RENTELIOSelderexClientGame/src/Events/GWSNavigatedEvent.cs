/*
 * Prism event whose payload is the event class itself, carrying the GWSNavigatedTo flag.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class GWSNavigatedEvent : PubSubEvent<GWSNavigatedEvent> {
        #region Properties

        public bool GWSNavigatedTo { get; set; }

        #endregion
    }
}
