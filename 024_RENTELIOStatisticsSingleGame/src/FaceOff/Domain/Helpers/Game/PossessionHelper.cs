/*
 * Answers zone and possession questions for the whole game. Zone queries read the game's
 * ZoneChanges and take the latest one by period, time and creation time. Possession at a given
 * time asks only the home team's helper. The current holder is found by asking the home team first
 * and then the guest team.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Game
{
    public class PossessionHelper : Base
    {
        /// <summary>
        /// Gets the current zone (depending on ZoneChanges of the Game)
        /// </summary>
        public Setup.Zone CurrentZone
        {
            get
            {
                // Sorts newest first and takes the top entry, with EventId as the last tie-breaker
                // for identical timestamps. With no zone changes the result is null.
                var lastzone = this.Game.ZoneChanges
                    .ToList()
                    .OrderByDescending(x => x.PeriodNumber)
                    .ThenByDescending(x => x.TimeInPeriod)
                    .ThenByDescending(x => x.CreatedAt)
                    .ThenByDescending(x => x.EventId)
                    .FirstOrDefault();

                if (lastzone == null)
                    return null;

                return lastzone.Zone;
            }
        }

        public GameEnums.Zone GetZoneAtTime(int timeinperiod, int periodno)
        {
            // Sorted newest first, the first change at or before the given moment is the zone in
            // force. For period 2 at time 300, a change at 310 is skipped, and one at 250 wins
            // over any change in period 1. Unlike CurrentZone, no EventId tie-breaker is used
            // here.
            var atzone = this.Game.ZoneChanges
                .OrderByDescending(x => x.PeriodNumber)
                .ThenByDescending(x => x.TimeInPeriod)
                .ThenByDescending(x => x.CreatedAt)
                .FirstOrDefault(x => x.PeriodNumber < periodno || (x.PeriodNumber == periodno && 
                    !(x.TimeInPeriod > timeinperiod)));

            // With no earlier change this returns the enum's default value instead of null.
            return atzone?.Zone.Enum ?? default(GameEnums.Zone);
        }



        public GameEnums.HomeGuest GetPossessionAtTime(int timeinperiod, int periodno)
        {
            // Only the home team is asked, so any moment without home possession counts as Guest,
            // including when neither side has the puck.
            return this.Game.HomeTeam.Helper.Possession.HasPossessionAtTime(timeinperiod, periodno) ? 
                GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
        }

        public PossessionHelper(Domain.Game game) : base(game)
        {

        }

        /// <summary>
        /// Gets the Team that currently has possession
        /// or null if no team has possession
        /// </summary>
        public Domain.Team TeamInPossession
        {
            get
            {

                // The home team is checked first, so if both teams report possession the home team
                // is returned.
                if (this.Game.HomeTeam.Helper.Possession.HasPossession)
                    return this.Game.HomeTeam;
                else if (this.Game.GuestTeam.Helper.Possession.HasPossession)
                    return this.Game.GuestTeam;
                else
                    return null;
            }
        }
            
    }
}
