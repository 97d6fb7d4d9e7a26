/*
 * Represents one side of a face-off game: its roster and its event sets. Each event is kept once
 * in the acting team's For set and once in the opponent's Against set. Display events come only
 * from the For sets, while statistics are computed from both For and Against sets. Lookup by id
 * also searches only the For sets. Parse reads the team's identity and players from XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Team;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain
{
    public class Team : TeamBase
    {
        

        #region Constructor

        public Team(Game game, GameEnums.HomeGuest teamtype)
            : base(teamtype)
        {
            Game = game;
            Players = new HashSet<Player>();

            // Each event kind has a For and an Against set; the zone entry parser adds to one
            // team's For set and to the opponent's Against set.
            FaceOffsFor = new HashSet<FaceOffFor>();
            FaceOffsAgainst = new HashSet<FaceOffAgainst>();

            TeamChangesFor = new HashSet<TeamChangeFor>();
            TeamChangesAgainst = new HashSet<TeamChangeAgainst>();

            IcingsFor = new HashSet<IcingFor>();
            IcingsAgainst = new HashSet<IcingAgainst>();

            ZoneEntriesAgainst = new HashSet<ZoneEntryAgainst>();
            ZoneEntriesFor = new HashSet<ZoneEntryFor>();
            
            Helper = new Helper(this);
            
        }
        #endregion

        #region Property

        
        internal Game Game { get; private set; }
        public HashSet<Player> Players { get; private set; }
        
        /// <summary>
        /// Assigned by Game's constructor right after both teams exist.
        /// </summary>
        public Team Opponent { get; set; }


        // Events
        internal HashSet<FaceOffFor> FaceOffsFor { get; }

        internal HashSet<FaceOffAgainst> FaceOffsAgainst { get; }

        internal HashSet<IcingFor> IcingsFor { get; }

        internal HashSet<IcingAgainst> IcingsAgainst { get; }

        internal HashSet<TeamChangeFor> TeamChangesFor { get; }

        internal HashSet<TeamChangeAgainst> TeamChangesAgainst { get; }

        internal HashSet<ZoneEntryFor> ZoneEntriesFor { get; private set; }

        internal HashSet<ZoneEntryAgainst> ZoneEntriesAgainst { get; private set; }

        
        public Helper Helper { get; private set; }
        #endregion

        #region CreateDisplayEvents

        /// <summary>
        /// Only the For sets feed the display list, so each mirrored event appears once. Zone
        /// entries flagged IsByCancel are left out here but still count in ApplyStatistics.
        /// </summary>
        internal void CreateDisplayEvents(DisplayEventList list)
        {
            foreach (var et in FaceOffsFor)
            {
                list.Add(new DisplayEventFaceOff(et));
            }

            foreach (var et in IcingsFor)
            {
                list.Add(new DisplayEventIcing(et));
            }

            foreach (var et in TeamChangesFor)
            {
                list.Add(new DisplayEventTeamChange(et));
            }

            foreach (var et in ZoneEntriesFor.Where(x=>x.IsByCancel==false))
            {
                list.Add(new DisplayEventZoneEntry(et));
            }
        }
        #endregion

        #region Statistics
        

        /// <summary>
        /// Every For and Against event runs CalculateStatistics on the same teamstat. The order is
        /// team changes, then face-offs, then icings, then zone entries, each with For before
        /// Against.
        /// </summary>
        internal void ApplyStatistics(RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Team teamstat)
        {
            foreach (var stat in TeamChangesFor)
            {
                stat.CalculateStatistics(teamstat);
            }

            foreach (var stat in TeamChangesAgainst)
            {
                stat.CalculateStatistics(teamstat);
            }


            foreach (var stat in FaceOffsFor)
            {
                stat.CalculateStatistics(teamstat);
            }

            foreach (var stat in FaceOffsAgainst)
            {
                stat.CalculateStatistics(teamstat);
            }

            // Icings

            foreach (var stat in IcingsFor)
            {
                stat.CalculateStatistics(teamstat);
            }


            foreach (var stat in IcingsAgainst)
            {
                stat.CalculateStatistics(teamstat);
            }

            foreach (var stat in ZoneEntriesFor)
            {
                stat.CalculateStatistics(teamstat);
            }

            foreach (var stat in ZoneEntriesAgainst)
            {
                stat.CalculateStatistics(teamstat);
            }


        }
        #endregion

        #region GetEventById
        /// <summary>
        /// Checks face-offs, then team changes, then icings, then zone entries. SingleOrDefault
        /// throws if one set holds two events with the same id. Against halves are never searched.
        /// </summary>
        internal EventBase GetEventById(int eventid)
        {
            var fo = FaceOffsFor.SingleOrDefault(x => x.EventId == eventid);
            if (fo != null) return fo;

            var pc = TeamChangesFor.SingleOrDefault(x => x.EventId == eventid);
            if (pc != null) return pc;

            var ice = IcingsFor.SingleOrDefault(x => x.EventId == eventid);
            if (ice != null) return ice;

            var ze = ZoneEntriesFor.SingleOrDefault(x => x.EventId == eventid);
            if (ze != null) return ze;

            return null;
        }
        #endregion
    }

    
    public static class TeamExtensions
    {
        #region Parse

        /// <summary>
        /// Expects a Players child. Players are added through the set, so a later player with a
        /// jersey number already used is dropped, because Player equality compares jersey numbers
        /// only.
        /// </summary>
        public static Team Parse(this Team t, XElement node)
        {

            t.Id=node.ReadAInt("Id");
            t.Name = node.ReadAString("Name");
            t.Shortname = node.ReadAString("Shortname");
            t.ClubId = node.ReadAIntNull("ClubId");

            node.Element("Players").Elements("Player").Select(x => new Player(t).Parse(x)).ToList().ForEach(x=>t.Players.Add(x));
            

            return t;
        }


        #endregion
    }
}
