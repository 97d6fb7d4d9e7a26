/*
 * Builds a display-list entry for a goalkeeper entering the game, taking the team from the player
 * and the event id, period, times and creation time from the arguments.
 */
using System;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventGKIn : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.GKIn;
        public Player Goalkeeper { get; private set; }
        public override int? PlayerNumberDisplay => Goalkeeper?.Jerseynumber;

        /// <summary>
        /// player must not be null: the base call reads player.Team before Goalkeeper is assigned,
        /// so PlayerNumberDisplay only sees null if the property is reset.
        /// </summary>
        public DisplayEventGKIn(Player player, int evid, int periodnumber, int totaltime, int timeinperiod, System.DateTime? createdAt) : base(player.Team, evid, periodnumber, totaltime, timeinperiod, createdAt)
        {
            EventName = DisplayEventType.GKIn.ToEnumDescription();
            Goalkeeper = player;
        }
    }
}
