/*
 * A team in one face-off game keeps the face-offs it won (For) and lost (Against), its players,
 * and links to its game and opponent. These sets feed the display events, the statistics and event
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Display;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;
using Statistics = RENTELIO.Statistics.SingleGame.FOLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public class Team : TeamBase
    {
        public Game Game { get; private set; }

        public Team Opponent { get; set; }

        /// <summary>
        /// Filled by FaceOffParser: a won face-off goes here, and its paired lost entry goes into
        /// the opponent's FaceOffsAgainst.
        /// </summary>
        internal HashSet<FaceOffFor> FaceOffsFor { get; private set; }
        internal HashSet<FaceOffAgainst> FaceOffsAgainst { get; private set; }

        public HashSet<Player> Players { get; set; }

        public Team(Game game, GameEnums.HomeGuest teamtype) : base(teamtype)
        {
            Game = game;
            Players = new HashSet<Player>();
            FaceOffsFor = new HashSet<FaceOffFor>();
            FaceOffsAgainst = new HashSet<FaceOffAgainst>();
        }

        /// <summary>
        /// Adds one display event per won face-off; lost entries are skipped because each already
        /// appears as the opponent's won entry.
        /// </summary>
        internal void CreateDisplayEvents(DisplayEventList list)
        {
            foreach (var ev in FaceOffsFor)
                list.Add(new DisplayEventFaceOff(ev));
        }

        internal void ApplyStatistics(Statistics.Team teamstat)
        {
            foreach (var evfor in FaceOffsFor)
                evfor.CalculateStatistics(teamstat);
            foreach (var evagainst in FaceOffsAgainst)
                evagainst.CalculateStatistics(teamstat);
        }

        /// <summary>
        /// Searches only FaceOffsFor; SingleOrDefault throws if two entries share the id.
        /// </summary>
        internal EventBase GetEventById(int eventid)
        {
            var evFor = FaceOffsFor.SingleOrDefault(x => x.EventId == eventid);

            if (evFor != null)
                return evFor;
            return null;
        }
    }
}
