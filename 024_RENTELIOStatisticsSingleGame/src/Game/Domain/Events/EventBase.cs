/*
 * Abstract base for a game event placed by period number and time within that period. Period and
 * TotalTime are worked out through the game's helpers on every read rather than stored. Equality
 * and hashing rest on EventId alone, and each subclass adds itself to a display list through
 * CreateDisplayEvents.
 */
using System;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    /// <summary>
    /// Ottelutapahtuma
    /// </summary>
    public abstract class EventBase : IEquatable<EventBase>
    {
        /// <summary>
        /// Ottelu
        /// </summary>
        public Game Game { get; private set; }

        /// <summary>
        /// The only value Equals and GetHashCode look at, so two events with the same id count as
        /// equal whatever their type or time.
        /// </summary>
        public int EventId { get; private set; }

        public int PeriodNumber { get; private set; }

        public int TimeInPeriod { get; private set; }

        public GameFileEvent EventType { get; set; }

        /// <summary>
        /// Period based on period number
        /// </summary>
        public Period Period { get { return Game.Helper.Period.GetPeriodOrNull(PeriodNumber); } }

        public int? EditEventId { get; set; }

        public int? IsaEventId { get; set; }

        public int? IsaRevisionId { get; set; }

        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// Aika pelinalkamisesta
        /// </summary>
        public int TotalTime
        {
            // Recomputed on each read from PeriodNumber and TimeInPeriod; Game must be set or this
            // throws.
            get { return Game.Helper.Time.GetTotalTime(PeriodNumber, TimeInPeriod); }
        }

        public EventBase(Game game, int evid, int period, int time, GameFileEvent eventType, DateTime? createdAt)
        {
            Game = game;
            EventId = evid;
            
            PeriodNumber = period;
            TimeInPeriod = time;
            EventType = eventType;
            CreatedAt = createdAt;
        }

        /// <summary>
        /// Orders by period first, then by time within the period. Example: an event at period 2,
        /// time 100 is future for (500, 1) because 2 &gt; 1, but not for (100, 2), since an equal
        /// time is not later.
        /// </summary>
        internal bool IsFutureEvent(int timeinperiod, int periodno)
        {
            if (PeriodNumber > periodno)
                return true;

            if (PeriodNumber < periodno)
                return false;

            return TimeInPeriod > timeinperiod;
        }

        public bool Equals(EventBase other)
        {
            return this.EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return EventId.GetHashCode();
        }

        public abstract void CreateDisplayEvents(DisplayEventList eventlist);
    }
}
