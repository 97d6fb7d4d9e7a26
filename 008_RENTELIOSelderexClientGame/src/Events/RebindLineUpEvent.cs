/*
 * Prism event carrying the TeamId of the line-up to rebind.
 */
#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    public class RebindLineUpEvent : PubSubEvent<RebindLineUpEvent> {
        #region Properties

        public int TeamId { get; set; }

        #endregion
    }
}
