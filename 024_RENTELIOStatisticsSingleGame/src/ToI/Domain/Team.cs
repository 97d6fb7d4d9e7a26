/*
 * One side of a game, with its roster and its event sets for shifts, position switches,
 * out-of-game events and groups. Each set holds at most one event per EventId, and the Delete
 * methods remove by that id. Statistics resolve to the home or guest part of the game's cached
 * statistics. ApplyStatistics and CreateDisplayEvents lock on the owning Game, the same object
 * Game locks while building its cached lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Display;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain
{
    public class Team : TeamBase
    {
        internal Game Game { get; private set; }

        public Team Opponent { get; set; }

        public HashSet<Player> Players { get; private set; }
        public Helper Helper { get; private set; }

        public Statistics.Team Statistics
        {
            // Reading this builds the game statistics if they are not cached yet.
            get { return IsHome ? Game.Statistics.HomeStat : Game.Statistics.GuestStat; }
        }

        internal HashSet<PositionSwitch> PositionSwitches { get; private set; }

        internal void DeleteSwitch(int eventId)
        {
            PositionSwitches.RemoveWhere(x => x.EventId == eventId);
        }

        internal HashSet<Shift> Shifts { get; private set; }

        internal void DeleteShift(int eventId)
        {
            Shifts.RemoveWhere(x => x.EventId == eventId);
        }

        internal HashSet<OutOfGame> OutOfGames { get; private set; }

        internal void DeleteOutOfGame(int eventId)
        {
            OutOfGames.RemoveWhere(x => x.EventId == eventId);
        }

        public HashSet<Events.Group> Groups { get; private set; }

        internal void DeleteGroup(int eventId)
        {
            Groups.RemoveWhere(x => x.EventId == eventId);
        }

        /// <summary>
        /// Searches shifts, then out-of-game events, then position switches. Groups are not
        /// searched, so a group's id returns null.
        /// </summary>
        internal EventBase GetEventById(int eventid)
        {
            Shift s = Shifts.SingleOrDefault(x => x.EventId == eventid);
            if (s != null) return s;
            OutOfGame o = OutOfGames.SingleOrDefault(x => x.EventId == eventid);
            if (o != null) return o;
            PositionSwitch ps = PositionSwitches.SingleOrDefault(x => x.EventId == eventid);
            if (ps != null) return ps;

            return null;
        }

        public Team(Game game, GameEnums.HomeGuest teamtype) : base(teamtype)
        {
            Game = game;
            OutOfGames = new HashSet<OutOfGame>();
            Players = new HashSet<Player>();
            Shifts = new HashSet<Shift>();
            PositionSwitches = new HashSet<PositionSwitch>();
            Groups = new HashSet<Events.Group>();
            Helper = new Helper(this);
        }

        internal void ApplyStatistics(Statistics.Team teamstat)
        {
            // Locking Game keeps this loop from interleaving with Game's locked builds of its
            // display list and event list.
            lock (Game)
            {
                // Only shifts are applied here, and each one receives the same team statistics
                // object.
                foreach (Shift s in Shifts)
                {
                    s.CalculateStatistics(teamstat);
                }
            }
        }
        internal void CreateDisplayEvents(DisplayEventList list)
        {
            lock (Game)
            {
                // Shifts are appended first and position switches after them; any ordering is left
                // to the list.
                foreach (Shift s in Shifts) list.Add(new DisplayEventShift(s));
                foreach (PositionSwitch p in PositionSwitches) list.Add(new DisplayEventPositionSwitch(p));
            }
        }
    }
    
    public static class TeamExtensions
    {
        public static Team Parse(this Team t, XElement node)
        {
            t.Id = node.ReadAInt("Id");
            t.Name = node.ReadAString("Name");
            t.Shortname = node.ReadAString("Shortname");
            t.ClubId = node.ReadAIntNull("ClubId");

            // ToList parses every player before any is added. The set then drops a player whose
            // jersey number is already present.
            node.Element("Players")
                    .Elements("Player")
                    .Select(x => new Player(t).Parse(x))
                    .ToList()
                    .ForEach(x => t.Players.Add(x));

            return t;
        }
    }
}
