/*
 * Prism event with no properties and no team id, so it does not say which team changed.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class TeamSetupValidChangedEvent : PubSubEvent<TeamSetupValidChangedEvent> {
    }
}
