/*
 * Prism pub/sub event whose payload is itself: a first-selection flag and an optional home/guest
 * side.
 */
using RENTELIO.Base.Enums;

using Prism.Events;

namespace RENTELIO.Selderex.Gui.Game.DuringGame
{
    public class TeamSelectedEvent : PubSubEvent<TeamSelectedEvent>
    {
        public bool FirstSelection { get; set; }
        public GameEnums.HomeGuest? Team { get; set; }
    }
}
