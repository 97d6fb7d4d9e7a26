/*
 * Prism event carrying a team id, a player id and a jersey number as plain ints rather than a
 * PlayerDTO.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PlayerJerseyChangedEvent : PubSubEvent<PlayerJerseyChangedEvent> {
        #region Properties

        public int TeamId { get; set; }
        public int PlayerId { get; set; }
        public int Jersey { get; set; }

        #endregion
    }
}
