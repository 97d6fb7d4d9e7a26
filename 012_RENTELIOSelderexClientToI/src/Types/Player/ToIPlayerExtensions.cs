/*
 * Copies player state so that one ToIPlayer can take over another's values without sharing their
 * OnIceInfo and PlayerInfo objects.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public static class ToIPlayerExtensions
    {
        /// <summary>
        /// Builds a new OnIceInfo, so changes made to the copy do not affect the source.
        /// </summary>
        public static OnIceInfo Copy(this OnIceInfo from)
        {
            return new OnIceInfo()
            {
                CurrentPosition = from.CurrentPosition,
                CurrentTimeOnIce = from.CurrentTimeOnIce,
            };
        }

        public static PlayerInfo Copy(this PlayerInfo from)
        {
            // PlayerPosition is not copied and stays empty in the new object.
            return new PlayerInfo()
            {
                PeriodTimeOnIce = from.PeriodTimeOnIce,
                TotalTimeOnIce = from.TotalTimeOnIce,
                IsOutOfGame = from.IsOutOfGame
            };
        }

        /// <summary>
        /// Each assignment goes through the target's setters and raises its notifications. Both
        /// info objects on the source must be non-null, because Copy reads their properties.
        /// </summary>
        public static void CopyTo(this ToIPlayer to, ToIPlayer from)
        {
            to.OnIceInfo = from.OnIceInfo.Copy();
            to.PlayerInfo = from.PlayerInfo.Copy();
            // Setting Player last also refreshes the target's Jersey when the copied player is not
            // null.
            to.Player = from.Player.Copy();
        }
    }
}
