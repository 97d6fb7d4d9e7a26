using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.Common.Events
{
    // Hands a change of the Gameperiod by the user in the UI
    public class GameChangedPeriodEvent : PubSubEvent<GameChangedPeriodEvent>
    {
        /// <summary>
        /// ToPrevious and ToNext are independent flags; this type does not stop both or neither
        /// from being set.
        /// </summary>
        public bool ToPrevious { get; set; }
        public bool ToNext { get; set; }
    }


    // Hands a PlayerSelection done by the user to the other controllers
    public class PlayerSelectedEvent : PubSubEvent<PlayerSelectedEvent>
    {
        public SelectedPlayer Player { get; set; }
    }

    /// <summary>
    /// Sendet Events der SelectedPlayers auf dem Select-Player Tab, damit z.B. auf dem Events-Tab die Spieler ersetzt werden können.
    /// </summary>
    public class SelectedPlayersChangedEvent : PubSubEvent<SelectedPlayersChangedEvent>
    {
        /// <summary>
        /// Carries only TeamId; the selected players are not in the payload.
        /// </summary>
        public int TeamId { get; set; }
    }

    /// <summary>
    /// Has no payload and only signals that the player diffs changed.
    /// </summary>
    public class PlayerDiffsChangedEvent : PubSubEvent<PlayerDiffsChangedEvent>
    {
    }

    
    public class SelectSideEvent : PubSubEvent<SelectSideEvent>
    {
    }

    public class TeamSidesChangedEvent : PubSubEvent<TeamSidesChangedEvent>
    {

    }
}
