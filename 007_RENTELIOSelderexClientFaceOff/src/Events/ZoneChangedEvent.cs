/*
 * Prism event that PossessionService.SetCurrentZone publishes, carrying the newly set zone.
 */
using Prism.Events;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.FaceOff.Events
{
    public class ZoneChangedEvent : PubSubEvent<ZoneChangedEvent>
    {
        public GameEnums.Zone? NewZone { get; set; }
    }
}
