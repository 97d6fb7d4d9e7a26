/*
 * Best-player entry of the Single kind, pairing one home and one guest Player; its Type is always
 * Single.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    public class BestPlayerSingle : BestPlayerBase
    {
        protected override GameEnums.BestPlayerType getType()
        {
            return GameEnums.BestPlayerType.Single;
        }

        public Player HomePlayer { get; internal set; }
        public Player GuestPlayer { get; internal set; }
    }
}
