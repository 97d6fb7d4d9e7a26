#region

using Prism.Events;

#endregion

namespace RENTELIO.Selderex.Client.Game.Events {
    /// <summary>
    ///     Event for communicating a change in the team (home or guest) of a game event
    /// </summary>
    public class GameEventTeamChangedEvent : PubSubEvent<GameEventTeamChangedEvent> {
        #region Properties

        /// <summary>
        /// Nullable, so a third state besides home and guest exists; handle null.
        /// </summary>
        public bool? HomeSelected { get; set; }

        #endregion
    }
}
