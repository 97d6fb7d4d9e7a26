/*
 * Shows an icing built from the IcingFor side and copies its zone. It keeps the base EventSort of
 * 1, so it comes first among events at the same time.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventIcing : DisplayEventBase
    {
        public override GameEnums.EventTypeFO Type => GameEnums.EventTypeFO.Icing;

        public DisplayEventIcing(Domain.Events.IcingFor evfor) : base(evfor)
        {
            Zone = evfor.Zone.Name;
            ZoneEnum = evfor.Zone.Enum;
        }
    }
}
