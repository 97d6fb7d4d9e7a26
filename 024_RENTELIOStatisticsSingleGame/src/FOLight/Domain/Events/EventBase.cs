/*
 * Common base for parsed game events. The constructor reads id, period number, optional game time
 * and creation time from the event element, and identity rests on the event id alone.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Events
{
    public abstract class EventBase : IEquatable<EventBase>
    {
        public Game Game { get; private set; }

        public int EventId { get; private set; }

        public int PeriodNumber { get; private set; }

        public int? TimeInPeriod { get; private set; }
        
        public DateTime CreatedAt { get; internal set; }

        public EventBase(Game game, XElement element)
        {
            this.Game = game;

            EventId = element.ReadAInt("Id");
            PeriodNumber = element.ReadAInt("Period");
            TimeInPeriod = element.ReadAIntNull("Time");
            CreatedAt = element.ReadADateTime("CreatedAt");
        }
        
        /// <summary>
        /// Looked up on every read; null when the game has no period with this number.
        /// </summary>
        public Domain.Period Period => this.Game.Helper.Period.GetPeriodOrNull(PeriodNumber);

        internal abstract bool PlayerHasEvent(int playerid);
        
        /// <summary>
        /// Events with the same id are equal whatever their other fields hold; other must be
        /// non-null.
        /// </summary>
        public bool Equals(EventBase other)
        {
            return EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return EventId.GetHashCode();
        }

    }
}
