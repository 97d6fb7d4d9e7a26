/*
 * Holds the input for a scoring-chance report: team names, a group label, an optional date range,
 * the action types, the chances themselves, and a lookup from shot type id to text. ScoringChance
 * describes one chance with its action type, optional zone, rink position, shot type and empty-net
 * flag.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Types
{
    public class ScoringChanceData
    {
        public string HomeTeam { get; set; }

        public string GuestTeam { get; set; }

        public string Group { get; set; }

        /// <summary>
        /// From and To are nullable, so either end of the date range can be left open.
        /// </summary>
        public DateTime? From { get; set; }

        public DateTime? To { get; set; }


        public List<ActionType> ActionTypes { get; set; }

        public List<ScoringChance> ScoringChances { get; set; }
        /// <summary>
        /// Maps a ShotTypeId from ScoringChance to its display text.
        /// </summary>
        public Dictionary<int, string> ShotTypes { get; set; }

        /// <summary>
        /// Starts every collection empty so callers can add to them without null checks. The public
        /// setters can still replace the collections.
        /// </summary>
        public ScoringChanceData()
        {
            ShotTypes = new Dictionary<int, string>();
            ScoringChances = new List<ScoringChance>();
            ActionTypes = new List<ActionType>();
        }
    }

    public class ScoringChance
    {
        public GameEnums.ActionType ChanceType { get; set; }

        public GameEnums.ScoringChanceZone? Zone { get; set; }

        public double? XPosRink { get; set; }

        public double? YPosRink { get; set; }

        public int? ShotTypeId { get; set; }
        public bool IsEng { get; set; }
    }
}
