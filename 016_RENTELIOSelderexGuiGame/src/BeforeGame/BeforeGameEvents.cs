using Prism.Events;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame
{
    /// <summary>
    /// Events between the views of the before-game screen.
    /// </summary>
    public static class BeforeGameEvents
    {
        /// <summary>
        /// A player picked in a team's roster, to be placed in the focused slot of that team's
        /// lineup.
        /// </summary>
        public class RosterPlayerSelected : PubSubEvent<RosterPlayerSelected>
        {
            public int PlayerId { get; set; }
            public bool IsHomeTeam { get; set; }
        }
    }
}
