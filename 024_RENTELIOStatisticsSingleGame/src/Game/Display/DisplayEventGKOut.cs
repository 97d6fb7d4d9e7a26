/*
 * Builds a display-list entry for a goalkeeper leaving, like the entering entry but with an
 * IsGameGKOut flag.
 */
using System;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventGKOut : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.GKOut;
        public Player Goalkeeper { get; private set; }
        public override int? PlayerNumberDisplay => Goalkeeper?.Jerseynumber;
        /// <summary>
        /// Taken from the optional constructor argument, false unless the caller passes true, and
        /// publicly settable afterwards.
        /// </summary>
        public bool IsGameGKOut { get; set; }

        /// <summary>
        /// player must not be null, since the base call reads player.Team first.
        /// </summary>
        public DisplayEventGKOut(Player player, int evid, int periodnumber, int totaltime, int timeinperiod, System.DateTime? createdAt, bool isGameGkOut = false) : base(player.Team, evid, periodnumber, totaltime, timeinperiod, createdAt)
        {
            EventName = DisplayEventType.GKOut.ToEnumDescription();
            Goalkeeper = player;
            IsGameGKOut = isGameGkOut;
        }
    }
}
