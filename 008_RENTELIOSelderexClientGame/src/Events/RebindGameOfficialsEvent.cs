/*
 * Prism event with no properties, so it is published as a bare signal.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class RebindGameOfficialsEvent : PubSubEvent<RebindGameOfficialsEvent> {
    }
}
