/*
 * Extends a clock update with score, penalties, game id, creation time and the last goal, and
 * describes goals and players along with their in-game and tournament point totals.
 * ToExternalUpdateInfo copies the eight shown clock fields from a plain ClockUpdateInfo into a new
 * extended object, and every other field starts at its default. Several properties carry
 * XmlAttribute so that XmlSerializer writes them as attributes rather than child elements.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Types.Common
{
    [System.Serializable]
    public class ClockUpdateInfoExtended : ClockUpdateInfo
    {
        public ClockUpdateInfoExtended()
        {
            // Penalties starts as an empty list so callers can add to it without a null check.
            Penalties = new List<PenaltyClock>();
        }

        public List<PenaltyClock> Penalties { get; set; }
        public int HomeGoals { get; set; }
        public int GuestGoals { get; set; }
        public int GameId { get; set; }
        /// <summary>
        /// Local time at which the update was sent.
        /// </summary>
        public System.DateTime CreatedAt { get; set; }
        /// <summary>
        /// JsonIgnore keeps LastGoal out of Json.NET output; this attribute does not affect XML
        /// serialization.
        /// </summary>
        [JsonIgnore]
        public Goal LastGoal { get; set; }


    }

    [System.Serializable]
    public class PenaltyClock
    {
        public int TimeLeft { get; set; }
        /// <summary>
        /// Computed on each read from TimeLeft through ToRENTELIOGameTimeFormat(true); it has no
        /// setter.
        /// </summary>
        public string TimeLeftDisplay => TimeLeft.ToRENTELIOGameTimeFormat(true);
        public int Jersey { get; set; }
        public string Name { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool IsHome { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TeamShortname { get; set; }
    }

    [System.Serializable]
    public class Goal
    {
        [System.Xml.Serialization.XmlAttribute]
        public int PeriodNumber { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int TimeInPeriod { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int GoalNumber { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool IsHome { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TeamShortname { get; set; }
        /// <summary>
        /// Scorer and the two assists are nested Player objects, so they serialize as child
        /// elements, not attributes.
        /// </summary>
        public Player Scorer { get; set; }
        public Player AssistOne { get; set; }
        public Player AssistTwo { get; set; }
    }

    public class Player
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int JerseyNumber { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Firstname { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Lastname { get; set; }

        //Game
        public int GoalsInGame { get; set; }
        public int AssistsInGame { get; set; }
        public int TotalPointsInGame { get; set; }

        //Tournament
        public int GoalsInTournament { get; set; }
        public int AssistsInTournament { get; set; }
        public int TotalPointsInTournament { get; set; }

    }

    public static class ClockUpdateInfoExtensions
    {
        public static ClockUpdateInfoExtended ToExternalUpdateInfo(this ClockUpdateInfo cui)
        {
            // Goals, GameId, CreatedAt and LastGoal are not copied: the result has zero goals,
            // GameId 0, default CreatedAt, null LastGoal and an empty Penalties list. A null
            // source throws NullReferenceException.
            return new ClockUpdateInfoExtended() 
            {

                CountUpwards = cui.CountUpwards,
                CurrentPeriod = cui.CurrentPeriod,
                GameNumber = cui.GameNumber,
                IsPeriodEnded = cui.IsPeriodEnded,
                PeriodLength = cui.PeriodLength,
                TimeInPeriod = cui.TimeInPeriod,
                IsRunning = cui.IsRunning,
                Guid = cui.Guid
            };
        }
    }
}
