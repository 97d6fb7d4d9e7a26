/*
 * Gives game-level helpers for a shot game, all wrapping the same Game instance. Helper creates a
 * Period helper and an Event helper when it is built, and maps a team id to the home or guest
 * team. Event answers each question by calling the home team's Event helper and then the guest
 * team's, and combines the answers. The merged validation lists therefore hold all home entries
 * before any guest entries. Period looks up a period by its number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Game
{
    public class Helper : Helpers.Game.Base
    {
        public Period Period { get; private set; }
        public Event Event { get; private set; }
        /// <summary>
        /// Period and Event are each built once here and share the game passed to the base class.
        /// </summary>
        public Helper(Shots.Domain.Game game) : base(game)
        {
            Period = new Period(game);
            Event = new Event(game);
        }

        public Shots.Domain.Team GetTeamById(int id)
        {
            // The home team is checked first. If both teams had this id, the home team would be
            // returned.
            if(Game.HomeTeam.Id == id)
            {
                return Game.HomeTeam;
            }
            if(Game.GuestTeam.Id == id)
            {
                return Game.GuestTeam;
            }
            // An id that matches neither team throws instead of returning null.
            throw new ValidationException("No Team with Id '{0}' in Game", id);
        }
    }

    public class Period : Helpers.Game.Base
    {
        internal Period(Shots.Domain.Game game) : base(game) { }

        internal Shots.Domain.Period GetPeriod(int number)
        {
            // Single throws when no period has this number and also when several do.
            return Game.Periods.Single(x => x.Number == number);
        }
        internal Shots.Domain.Period GetPeriodOrNull(int number)
        {
            // This returns null when the number is missing, but it still throws if the number
            // appears more than once.
            return Game.Periods.SingleOrDefault(x => x.Number == number);
        }

    }

    public class Event : Helpers.Game.Base
    {
        internal Event(Shots.Domain.Game game) : base(game) { }
        /// <summary>
        /// Checks if an event for a period exists
        /// </summary>
        public bool PeriodHasEvents(int periodnumber)
        {
            // The || short-circuits, so the guest team is only asked when the home team has no
            // events in that period.
            if (Game.HomeTeam.Helper.Event.PeriodHasEvents(periodnumber) || Game.GuestTeam.Helper.Event.PeriodHasEvents(periodnumber)){
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if an event for a player exists
        /// </summary>
        public bool PlayerHasEvents(int playerjersey)
        {
            // The jersey number is checked against both teams. A match on either side returns
            // true.
            if (Game.HomeTeam.Helper.Event.PlayerHasEvents(playerjersey) || Game.GuestTeam.Helper.Event.PlayerHasEvents(playerjersey))
            {
                    return true;                
            }
            return false;
        }

        /// <summary>
        /// Each goal returned by the team helpers fails validation against the given game file. The
        /// order is home goals, then guest goals.
        /// </summary>
        public List<ValidEventResult> GetInvalidGoals(GameFile gf)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            list.AddRange(Game.HomeTeam.Helper.Event.GetInvalidGoals(gf));
            list.AddRange(Game.GuestTeam.Helper.Event.GetInvalidGoals(gf));
            return list;
        }

        public List<ValidEventResult> GetInvalidSaves(GameFile gf)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            list.AddRange(Game.HomeTeam.Helper.Event.GetInvalidSaves(gf));
            list.AddRange(Game.GuestTeam.Helper.Event.GetInvalidSaves(gf));
            return list;
        }

        /// <summary>
        /// Each team checks its own against-events against the matching for-events in the other
        /// shot file.
        /// </summary>
        public List<ValidEventResult> GetInvalidSharedEvents(ShotFile otherfile)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            list.AddRange(Game.HomeTeam.Helper.Event.GetInvalidSharedEvents(otherfile));
            list.AddRange(Game.GuestTeam.Helper.Event.GetInvalidSharedEvents(otherfile));
            return list;
        }
        /// <summary>
        /// Only the face-off file is passed down to the team helpers.
        /// </summary>
        public List<ValidEventResult> GetInvalidByPossession(FaceOffFile gf, double? rinkWidth = null, double? rinkHeight = null)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            list.AddRange(Game.HomeTeam.Helper.Event.GetInvalidByPossessionEvents(gf));
            list.AddRange(Game.GuestTeam.Helper.Event.GetInvalidByPossessionEvents(gf));
            return list;
        }

    }

}
