/*
 * A Prism publish/subscribe event that is also its own payload: the zone entered, which team
 * entered it, and the time within the period.
 */
using Prism.Events;
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.FaceOff.Register
{
    public class RegisterZoneEntryEvent : PubSubEvent<RegisterZoneEntryEvent>
    {
        public GameEnums.Zone Zone { get; set; }
        public GameEnums.HomeGuest Team { get; set; }
        public Int32 TimeInPeriod { get; set; }
    }
}
