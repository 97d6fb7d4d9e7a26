/*
 * Builds an OnIceInfo from the domain PlayerOnIce.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public static class OnIceinfoExtensions
    {
        public static OnIceInfo Translate(this PlayerOnIce poi)
        {
            // Only the position is copied. CurrentTimeOnIce keeps its default of 0.
            return new OnIceInfo()
            {
                CurrentPosition = poi.CurrentPosition,
            };
        }
    }
}
