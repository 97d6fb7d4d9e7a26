/*
 * Prism event whose payload names, by TeamId, the team whose player setup changed.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PlayerSetupChangedEvent : PubSubEvent<PlayerSetupChangedEvent> {
        #region Properties

        public int TeamId { get; set; }

        #endregion
    }
}
