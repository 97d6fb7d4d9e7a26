/*
 * Prism event carrying a team id and a PlayerDTO. Both setters are internal to the assembly, so
 * code outside it cannot fill the payload.
 */
#region

using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class PlayerAddedEvent : PubSubEvent<PlayerAddedEvent> {
        #region Properties

        public int TeamId { get; internal set; }

        public PlayerDTO Player { get; internal set; }

        #endregion
    }
}
