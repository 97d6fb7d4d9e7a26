/*
 * Turns a domain event into a flat record for an event list. The constructors copy the period,
 * time, creation time, id and step-through flag, and the team variant also sets Team. Team, zone,
 * jersey and entry values stay empty unless a subclass or the team constructor fills them. The
 * sort keys rank an event by period, then by time in period, then by time of day, and MainSort
 * holds its final position. The display strings are worked out again on every read, through the
 * game's helpers and extension formatters.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public abstract class DisplayEventBase : SortableObject
    {
        public abstract GameEnums.EventTypeFO Type { get; }

        /// <summary>
        /// MainSort is the 1-based position that SortDisplayList writes after ordering, and
        /// LastSort reads it back.
        /// </summary>
        public int MainSort { get; set; }
        /// <summary>
        /// EventSort breaks ties in SortDisplayList after period, time and CreatedAt. The base
        /// value is 1, which icing keeps. Zone change and zone entry use 2, face-off uses 3 and
        /// team change uses 4.
        /// </summary>
        internal virtual int EventSort { get { return 1; } }

        internal Domain.Game Game { get; private set; }
        public int EventId { get; private set; }
        public Period Period { get; private set; }
        public int? TimeInPeriod { get; private set; }
        public Team Team { get; private set; }
        public System.DateTime CreatedAt { get; private set; }
        /// <summary>
        /// Only the face-off display sets the jerseys, so for every other event type they stay
        /// null.
        /// </summary>
        public int? WonByJersey { get; internal set; }
        public int? LostByJersey { get; internal set; }
        public string Zone { get; internal set; }
        public GameEnums.Zone ZoneEnum { get; internal set; }
        public bool IsEditable { get; internal set; }
        public virtual bool IsValid { get { return true; } }
        public bool IsSteppedThrough { get; private set; }
        public string EntryType { get; internal set; }

        #region Sorting
        public override int FirstSort { get { return this.PeriodNumber; } }
        public override int SecondSort { get { return this.TimeInPeriod ?? 0; } }
        /// <summary>
        /// Only the seconds since midnight count here and the date is dropped, so 14:03:05 becomes
        /// 50585.
        /// </summary>
        public override int ThirdSort { get { return (int)this.CreatedAt.TimeOfDay.TotalSeconds; } }
        public override int LastSort { get { return this.MainSort; } }
        
        /// <summary>
        /// Gives 0 when there is no team, 1 for the home team and 2 for the guest team.
        /// </summary>
        internal int TeamSort
        {
            get
            {
                if (this.Team == null)
                    return 0;
                else
                {
                    if (this.Team.IsHome == false)
                        return 2;
                    else
                        return 1;
                }
            }
        }

        #endregion

        #region Display Values
        public bool? TeamIsHome
        {
            get { return this.Team == null ? null : (bool?)this.Team.IsHome; }
        }

        /// <summary>
        /// Reads Period.Number directly, so it needs a Period that is not null.
        /// </summary>
        public int PeriodNumber
        {
            get { return this.Period.Number; }
        }
        
        public string PeriodName
        {
            get
            {
                // Looks the period up again by its number in the game's period helper each time,
                // to get its name.
                return this.Game.Helper.Period.GetPeriod(this.PeriodNumber).Name;
            }
        }

        public string TeamNameShort
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;
                else
                    return this.Team.Shortname;
            }
        }

        public string TeamNameLong
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;
                else
                    return this.Team.Name;
            }
        }

        public string OpponentTeamNameShort
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;
                else
                    return this.Team.Opponent.Shortname;
            }
        }

        public string OpponentTeamNameLong
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;
                else
                    return this.Team.Opponent.Name;
            }
        }

        public string EventName
        {
            get { return this.Type.ToEnumDescription(); }
        }

        public virtual string CreatedAtDisplay
        {
            get
            {
                return this.CreatedAt.ToRENTELIOLongTimeFormat();
            }
        }

        /// <summary>
        /// Passes true to the shared game-time formatter. A null TimeInPeriod is handed through as
        /// is.
        /// </summary>
        public virtual string GameTimeDisplay
        {
            get { return this.TimeInPeriod.ToRENTELIOGameTimeFormat(true); }
        }
        #endregion

        /// <summary>
        /// Copies the values once, so the record does not follow later changes to the event. The
        /// int time is widened to int?. Team stays null on this path, so the team name properties
        /// return empty strings.
        /// </summary>
        public DisplayEventBase(Domain.Events.EventBase evbase)
        {
            this.Game = evbase.Game;
            this.EventId = evbase.EventId;
            this.Period = evbase.Period;
            this.CreatedAt = evbase.CreatedAt;
            this.IsSteppedThrough = evbase.IsSteppedThrough;
            this.TimeInPeriod = evbase.TimeInPeriod;
        }

        /// <summary>
        /// Runs the base constructor first and then sets Team, which makes TeamIsHome and the team
        /// and opponent names available.
        /// </summary>
        public DisplayEventBase(Domain.Events.EventBaseTeam evbase) : this((Domain.Events.EventBase)evbase)
        {
            this.Team = evbase.Team;
        }
            
    }
}
