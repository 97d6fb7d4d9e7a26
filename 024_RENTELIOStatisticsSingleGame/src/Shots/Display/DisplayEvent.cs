/*
 * Base for display rows that each describe one game event. The constructor captures team, event
 * id, period, creation time and an optional game time. The getters derive team names, the period
 * name, the event text and four sort keys from those values. Subclasses fill EventName, EventInfo
 * and the action flags, and override the jersey, validity and error texts.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public abstract class DisplayEvent : SortableObject
    {
        internal Domain.Game Game { get; private set; }

        public EventType? ActionType { get; internal set; }
        public int? OpponentGoals { get; internal set; }
        public int EventId { get; private set; }
        public bool IsScoredGWS { get; internal set; }
        public bool IsPossible { get; internal set; }
        public Domain.Period Period { get; private set; }

        /// <summary>
        /// Throws if the period passed to the constructor was null, and so does PeriodName.
        /// </summary>
        public int PeriodNumber => Period.Number;

        public int? TimeInPeriod { get; private set; }

        public int CreatedAt { get; private set; }

        /// <summary>
        /// Publicly settable, unlike the other keys, so callers can order events that tie on the
        /// first three keys.
        /// </summary>
        public int MainSort { get; set; }

        public Domain.Team Team { get; private set; }

        // hier kam es zu einer Exception, deshalb mit null prüfen
        internal int TeamSort => Team != null ? (Team.IsHome ? 1 : 2) : 0;

        public bool? TeamIsHome => Team?.IsHome;

        /// <summary>
        /// Looks the name up by period number through the game of the constructor's team.
        /// </summary>
        public string PeriodName => this.Game.Helper.Period.GetPeriod(PeriodNumber).Name;

        public string TeamNameShort => Team == null ? string.Empty : Team.Shortname;
        public string TeamNameLong => Team == null ? string.Empty : Team.Name;

        public string OpponentTeamNameShort => Team == null ? string.Empty : Team.Opponent.Shortname;
        public string OpponentTeamNameLong => Team == null ? string.Empty : Team.Opponent.Name;

        internal string EventName { get; set; }
        internal string EventInfo { get; set; }

        /// <summary>
        /// Example: EventName "GWS" with an empty EventInfo gives "GWS"; with EventInfo "x" it
        /// gives "GWS, x".
        /// </summary>
        public string EventDisplay => string.IsNullOrEmpty(EventInfo) ? $"{EventName}" : $"{EventName}, {EventInfo}";

        public virtual string CreatedAtDisplay => CreatedAt.ToRENTELIOLongTimeFormat(true);

        public virtual string GameTimeDisplay => TimeInPeriod.ToRENTELIOGameTimeFormat(true);

        public virtual string JerseyDisplay => string.Empty;

        public virtual bool IsValid => true;

        public virtual string ErrorInfo => string.Empty;

        /// <summary>
        /// Sort keys in order: period number, then game time, falling back to creation time when no
        /// game time is recorded, then creation time, then MainSort.
        /// </summary>
        public override int FirstSort => PeriodNumber;

        /// <summary>
        /// Example: an event with no game time and CreatedAt 500 uses 500 here, so it is compared
        /// against other events' game times.
        /// </summary>
        public override int SecondSort => TimeInPeriod ?? CreatedAt;
        public override int ThirdSort => CreatedAt;
        public override int LastSort => MainSort;

        /// <summary>
        /// team must not be null, since the game is read from it.
        /// </summary>
        public DisplayEvent(Domain.Team team, int evid, Domain.Period p, int createdat, int? time)
        {
            Team = team;
            Game = team.Game;
            EventId = evid;
            Period = p;
            CreatedAt = createdat;
            TimeInPeriod = time;
        }
    }
}
