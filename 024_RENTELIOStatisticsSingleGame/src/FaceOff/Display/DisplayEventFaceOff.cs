/*
 * Shows a won face-off built from the winner's FaceOffFor. The loser's jersey comes from its
 * paired Opposite record. EventSort 3 places it after zone events at the same moment.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventFaceOff : DisplayEventBase
    {
        public override GameEnums.EventTypeFO Type => GameEnums.EventTypeFO.FaceOff;

        internal override int EventSort { get { return 3; } }

        public DisplayEventFaceOff(Domain.Events.FaceOffFor evfor) : base(evfor)
        {
            WonByJersey = evfor.PlayerJersey;
            LostByJersey = evfor.Opposite.PlayerJersey;
            Zone = evfor.Zone.Name;
            ZoneEnum = evfor.Zone.Enum;
        }
    }
}
