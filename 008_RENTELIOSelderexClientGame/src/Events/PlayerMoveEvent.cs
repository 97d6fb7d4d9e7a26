/*
 * Prism event with no properties; the notification itself is the whole message.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PlayerMoveEvent : PubSubEvent<PlayerMoveEvent> {
    }
}
