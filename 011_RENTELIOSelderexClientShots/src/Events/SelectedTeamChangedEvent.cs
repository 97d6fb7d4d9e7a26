/*
 * Prism event, its own payload, carrying the selected home or guest side, possibly null.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Events
{
    using Prism.Events;

    public class SelectedTeamChangedEvent: PubSubEvent<SelectedTeamChangedEvent>
    {
        public GameEnums.HomeGuest? SelectedType { get; set; }
    }
}
