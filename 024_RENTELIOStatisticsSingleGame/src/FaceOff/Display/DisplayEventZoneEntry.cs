/*
 * Shows a zone entry from either ZoneEntry subclass and copies the zone and the entry type name.
 * EventSort 2 ties it with zone changes.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventZoneEntry : DisplayEventBase
    {
        public override GameEnums.EventTypeFO Type => GameEnums.EventTypeFO.ZoneEntry;

        internal override int EventSort { get { return 2; } }

        public DisplayEventZoneEntry(Domain.Events.ZoneEntry evfor) : base(evfor)
        {
            Zone = evfor.Zone.Name;
            ZoneEnum = evfor.Zone.Enum;
            EntryType = evfor.Type.Name;
        }
    }
}
