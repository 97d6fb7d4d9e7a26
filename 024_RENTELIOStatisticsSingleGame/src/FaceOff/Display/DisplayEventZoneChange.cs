/*
 * Shows a zone change. It has no team, so the team name values return empty strings. EventSort 2
 * puts it before face-offs at equal times.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventZoneChange : DisplayEventBase
    {
        public override GameEnums.EventTypeFO Type => GameEnums.EventTypeFO.ZoneChange;

        internal override int EventSort { get { return 2; } }

        public DisplayEventZoneChange(Domain.Events.ZoneChange evfor) : base(evfor)
        {
            Zone = evfor.Zone.Name;
            ZoneEnum = evfor.Zone.Enum;
        }
    }
}
