/*
 * Display row for a won face-off: it is built from the winning FaceOffFor side, takes the loser's
 * jersey from Opposite, and uses a fixed EventSort of 1 among same-time ties.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight.Display
{
    public class DisplayEventFaceOff : DisplayEventBase
    {
        public override GameEnums.EventTypeFOLight Type => GameEnums.EventTypeFOLight.FaceOff;

        internal override int EventSort => 1;

        public DisplayEventFaceOff(FaceOffFor evfor) : base(evfor)
        {
            WonByJersey = evfor.PlayerJersey;
            LostByJersey = evfor.Opposite.PlayerJersey;
            ZoneId = evfor.Zone.Id;
        }
    }
}
