/*
 * Base for every parsed game event. The constructor reads the id, period, time and CreatedAt from
 * an XML element, and IsSteppedThrough falls back to false when it is missing. Period is looked up
 * again through the game's period helper on every read. Equality and hash code use EventId alone,
 * so two events with the same id compare equal whatever their type.
 */
using System;
using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class EventBase : IEquatable<EventBase>
    {
        #region Properties
        public Game Game { get; private set; }
        public int EventId { get; private set; }
        public int PeriodNumber { get; private set; }
        public int TimeInPeriod { get; private set; }
        public bool IsSteppedThrough { get; private set; }
        #endregion
        #region CreatedAt
        /// <summary>
        /// Gets or sets created at, also used for ordering events
        /// </summary>
        public DateTime CreatedAt { get; internal set; }
        #endregion

        public EventBase(Game game, XElement element)
        {
            Game = game;

            this.EventId = element.ReadAInt("Id");
            this.PeriodNumber = element.ReadAInt("Period");
            this.TimeInPeriod = element.ReadAInt("Time");
            this.IsSteppedThrough = element.ReadABoolNull("IsSteppedThrough") ?? false;
            this.CreatedAt = element.ReadADateTime("CreatedAt");
        }

        public Domain.Period Period
        {
            get
            {
                // Returns null when the game has no period with this number. Callers that read
                // Number from it need a match.
                return this.Game.Helper.Period.GetPeriodOrNull(this.PeriodNumber);
            }
        }

        internal abstract bool PlayerHasEvent(int playerid);

        public bool Equals(EventBase other)
        {
            return this.EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return this.EventId.GetHashCode();
        }

    }
}
