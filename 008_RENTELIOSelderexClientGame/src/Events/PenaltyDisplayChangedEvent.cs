/*
 * Prism event with no properties, so subscribers receive only the notification.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PenaltyDisplayChangedEvent : PubSubEvent<PenaltyDisplayChangedEvent> {
    }
}
