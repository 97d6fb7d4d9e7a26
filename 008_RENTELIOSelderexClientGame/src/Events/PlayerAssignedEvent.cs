/*
 * Prism event carrying a PlayerDTO and a jersey number, with public setters so any publisher can
 * fill them.
 */
#region

using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PlayerAssignedEvent : PubSubEvent<PlayerAssignedEvent> {
        #region Properties

        public int PlayerJersey { get; set; }

        public PlayerDTO Player { get; set; }

        #endregion
    }
}
