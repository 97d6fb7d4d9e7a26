/*
 * Holds one game event of a team, prepared for display, and gives it a sort order through the four
 * SortableObject keys: period number, then time in period, then time of day the event was created,
 * then MainSort. The constructor takes the Game from the team, so PeriodName and the other lookups
 * need that team. Name, period and team text are built on demand from the Team and the Game
 * helper. Subclasses override the jersey, validity and error members, which default to empty or
 * valid here.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Display
{
    public abstract class DisplayEvent : SortableObject
    {
        internal Domain.Game Game { get; private set; }

        public GameEnums.ActionType ActionType { get; internal set; }

        public int EventId { get; private set; }

        public bool IsScoredGWS { get; internal set; }
        public int? OpponentGoals { get; internal set; }

        public Period Period { get; private set; }
        public int PeriodNumber { get { return this.Period.Number; } }

        public int? TimeInPeriod { get; private set; }

        public DateTime CreatedAt { get; private set; }

        public int? CausingSituationId { get; set; }
        public int? CausingSituationTypeId { get; set; }

        public int MainSort { get; set; }

        public Team Team { get; private set; }
        /// <summary>
        /// Gives 0 with no team, 1 for the home team and 2 for the away team. None of the four sort
        /// keys below uses it.
        /// </summary>
        internal int TeamSort
        {
            get
            {
                if (this.Team == null) return 0;

                if (this.Team.IsHome)
                    return 1;

                return 2;
            }
        }
        /// <summary>
        /// Nullable, so that an event with no team reads as null rather than as away.
        /// </summary>
        public bool? TeamIsHome
        {
            get
            {
                if (this.Team == null)
                    return null;

                return this.Team.IsHome;
            }
        }




        public string PeriodName
        {
            // Looks up the period by its number through the game's helper, so the name comes from
            // the game setup and not from the Period object.
            get { return this.Game.Helper.Period.GetPeriod(this.PeriodNumber).Name; }
        }
      
       

        public string TeamNameShort
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                return this.Team.Shortname;
            }
        }
        public string TeamNameLong
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                return this.Team.Name;
            }
        }


        public string OpponentTeamNameShort
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                // Reads Team.Opponent, so with a team set the opponent must also be set.
                return this.Team.Opponent.Shortname;
            }
        }
        public string OpponentTeamNameLong
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                return this.Team.Opponent.Name;
            }
        }



        /// <summary>
        /// Ex.: Penalty - Unsportsman Conduct
        /// </summary>
        internal string EventName { get; set; }

        /// <summary>
        /// Ex.: #11; #17; #1 + #2; #11 vs. #20
        /// </summary>
        internal string EventInfo { get; set; }

        /// <summary>
        /// Ex.: Penalty - Unsportsmanlike, #14; #18
        /// </summary>
        public string EventDisplay
        {
            get
            {
               // Only EventName is shown when EventInfo is null or empty, so no trailing comma and
               // blank appear. A null EventName formats as an empty string.
               if (string.IsNullOrEmpty(this.EventInfo))
                {
                    return string.Format("{0}",this.  EventName);
                }

                return string.Format("{0}, {1}",this.  EventName,this.EventInfo);
            }
        }




        public virtual string CreatedAtDisplay
        {
            get
            {
                return this.CreatedAt.ToRENTELIOLongTimeFormat();
            }
        }
       
        public virtual string GameTimeDisplay
        {
            get
            {
                return this.TimeInPeriod.ToRENTELIOGameTimeFormat(true);
            }
        }

       

        /// <summary>
        /// The base returns an empty string; player-based events override both jersey texts.
        /// </summary>
        public virtual string JerseyDisplay
        {
            get { return string.Empty; }
        }
        public virtual string OpponentJerseyDisplay
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The base event is always valid with no error text; subclasses override this to flag bad
        /// data.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return true;
            }
        }
        public virtual string ErrorInfo
        {
            get
            {
                return string.Empty;
            }
        }



        public override int FirstSort
        {
            get { return this.PeriodNumber; }
        }
        public override int SecondSort
        {
            // A missing time sorts as 0, so untimed events come first within their period.
            get { return this.TimeInPeriod.GetValueOrDefault(); }
        }
        public override int ThirdSort
        {
            // Uses seconds since midnight and ignores the date. For example, 14:05:30 gives
            // 14·3600 + 5·60 + 30 = 50730.
            get { return (int )this.CreatedAt.TimeOfDay.TotalSeconds; }
        }
        public override int LastSort
        {
            // MainSort is the final tie-break and is set from outside the class.
            get { return this.MainSort; }
        }


        public DisplayEvent(Team team, int evid, Period p, DateTime createdat, int? time)
        {
            this.Team = team;
            // The team must not be null here, because its Game is read at once.
            this.Game = team.Game;

            this.EventId = evid;

            this.Period = p;
            this.CreatedAt = createdat;
            this.TimeInPeriod = time;
        }
    }
}
