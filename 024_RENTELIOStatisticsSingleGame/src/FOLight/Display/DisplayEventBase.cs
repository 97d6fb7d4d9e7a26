/*
 * Read-only display row built from one domain event. Ids, times, period and team are copied at
 * construction, while team, opponent and period names are read through those objects on each
 * access. The event list sorts rows by period, game time, creation time, EventSort and id, then
 * writes each row's 1-based position into MainSort, which the sort keys here reuse.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight.Display
{
    public abstract class DisplayEventBase : SortableObject
    {
        internal Domain.Game Game { get; private set; }
        public Period Period { get; private set; }
        public Team Team { get; private set; }
        public abstract GameEnums.EventTypeFOLight Type { get; }
        public int MainSort { get; set; }

        /// <summary>
        /// Tie-break used by the list sort. By default it is the position from the previous sort,
        /// so re-sorting keeps the earlier order; subclasses can pin a fixed rank instead.
        /// </summary>
        internal virtual int EventSort => MainSort;

        public int EventId { get; private set; }

        public DateTime CreatedAt { get; private set; }

        public int? TimeInPeriod { get; private set; }

        public int? WonByJersey { get; internal set; }

        public int? LostByJersey { get; internal set; }

        public int ZoneId { get; internal set; }

        public override int FirstSort => PeriodNumber;

        /// <summary>
        /// Game seconds when known, otherwise the creation time as seconds since midnight, e.g.
        /// 14:30:05 gives 52205.
        /// </summary>
        public override int SecondSort => this.TimeInPeriod ?? (int)CreatedAt.TimeOfDay.TotalSeconds;

        /// <summary>
        /// With a game time, the creation seconds break ties; without one, the creation time
        /// already sits in SecondSort, so the list position is used.
        /// </summary>
        public override int ThirdSort => this.TimeInPeriod.HasValue ? (int)CreatedAt.TimeOfDay.TotalSeconds : MainSort;

        public override int LastSort => this.MainSort;

        internal int TeamSort => (Team == null) ? 0 : Team.IsHome ? 1 : 2;

        public bool? TeamIsHome => Team?.IsHome;

        public int PeriodNumber => this.Period.Number;

        public string PeriodName => this.Game.Helper.Period.GetPeriod(PeriodNumber).Name;

        public string TeamNameShort => (this.Team == null) ? string.Empty : this.Team.Shortname;

        public string TeamNameLong => (this.Team == null) ? string.Empty : this.Team.Name;

        public string OpponentTeamNameShort => (Team == null) ? string.Empty : Team.Opponent.Shortname;

        public string OpponentTeamNameLong => (Team == null) ? string.Empty : Team.Opponent.Name;

        public string EventName => this.Type.ToEnumDescription();

        public virtual string CreatedAtDisplay
        {
            get { return this.CreatedAt.ToRENTELIOLongTimeFormat(); }
        }

        public virtual string GameTimeDisplay
        {
            get { return this.TimeInPeriod.ToRENTELIOGameTimeFormat(true); }
        }

        public DisplayEventBase(EventBase evbase)
        {
            this.Game = evbase.Game;
            EventId = evbase.EventId;
            this.Period = evbase.Period;
            this.CreatedAt = evbase.CreatedAt;
            this.TimeInPeriod = evbase.TimeInPeriod;
        }

        /// <summary>
        /// The cast selects the EventBase overload, because passing evbase directly would pick this
        /// same constructor.
        /// </summary>
        public DisplayEventBase(EventBaseTeam evbase) : this(evbase as EventBase)
        {
            this.Team = evbase.Team;
        }
    }
}
