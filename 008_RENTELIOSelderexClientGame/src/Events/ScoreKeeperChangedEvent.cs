/*
 * Prism event with no properties, so it serves as a bare notification.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class ScoreKeeperChangedEvent : PubSubEvent<ScoreKeeperChangedEvent> {
    }
}
