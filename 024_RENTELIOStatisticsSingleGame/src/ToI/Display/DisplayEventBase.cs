using System;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;

namespace RENTELIO.Statistics.SingleGame.ToI.Display
{
    /// <summary>
    /// Hint: Sort evenst
    /// </summary>
    public abstract class DisplayEventBase
    {
        internal Domain.Game Game { get; private set; }
        public abstract GameEnums.EventTypeTOI EventType { get; }

        /// <summary>
        /// Main sort index. Set when the display list is sorted.
        /// Sorted by PeriodNumber, TimeInPeriod, CreatedAt, EventSort, EventId
        /// </summary>
        public int MainSort { get; set; }

        /// <summary>
        /// Tie-break inside the same period, time and creation stamp; lower values come first.
        /// Subclasses override it to place clock and shift entries.
        /// </summary>
        internal virtual int EventSort { get { return 1; } }

        /// <summary>
        /// Original Id of ToI Event for Sorting
        /// </summary>
        public int EventId { get; private set; }

        /// <summary>
        /// For Sorting
        /// </summary>
        public DateTime CreatedAt { get; private set; }

        /// <summary>
        /// For distribution and sorting
        /// </summary>
        public int PeriodNumber { get; private set; }

        /// <summary>
        /// Time in period for Sorting
        /// </summary>
        public int TimeInPeriod { get; private set; }

        /// <summary>
        /// Team
        /// </summary>
        public Team Team { get; private set; }

        public DisplayEventBase(Domain.Events.EventBase evbase)
        {
            this.Game = evbase.Game;
            this.EventId = evbase.EventId;
            // Period is dereferenced here, so every event must have a period before a display
            // entry can be built.
            this.PeriodNumber = evbase.Period.Number;
            this.CreatedAt = evbase.CreatedAt;
            this.TimeInPeriod = evbase.TimeInPeriod;
        }

        /// <summary>
        /// Team events also carry their team; entries built from the plain EventBase constructor
        /// keep Team null, as clock entries do.
        /// </summary>
        public DisplayEventBase(Domain.Events.EventBaseTeam evbase) : this((Domain.Events.EventBase)evbase)
        {
            this.Team = evbase.Team;
        }
    }
}
