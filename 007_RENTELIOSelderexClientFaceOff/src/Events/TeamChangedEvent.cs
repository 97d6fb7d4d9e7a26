/*
 * Prism event for a possession team change; PossessionService.SetCurrentTeam publishes it with
 * SetToNull set when no team is given.
 */
using Prism.Events;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.FaceOff.Events
{
    public class TeamChangedEvent : PubSubEvent<TeamChangedEvent>
    {
        public GameEnums.HomeGuest? Team { get; set; }
        public bool SetToNull { get; set; }
    }
}
