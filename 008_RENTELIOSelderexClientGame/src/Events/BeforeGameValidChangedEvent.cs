/*
 * Prism event with no properties; the event class is its own payload type.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class BeforeGameValidChangedEvent : PubSubEvent<BeforeGameValidChangedEvent> {
    }
}
