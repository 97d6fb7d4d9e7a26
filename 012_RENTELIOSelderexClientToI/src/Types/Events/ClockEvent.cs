/*
 * Represents a game clock start or stop as a client event. It converts the domain GameClock into a
 * ClockEvent and writes a ClockEvent as a Clock XML element.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    internal static class ClockEventExtensions
    {
        internal static XElement ToClockElement(this ClockEvent ev)
        {
            // The element carries only the running state. Period and time are not written.
            return new XElement("Clock", new XAttribute("IsRunning", ev.IsRunning.ToXmlValue()));
        }

        /// <summary>
        /// Copies the domain event's fields one by one. The domain EventId becomes Id, and only the
        /// period's Number is kept.
        /// </summary>
        internal static ClockEvent Translate(this GameClock ev)
        {

            return new ClockEvent()
            {
                CreatedAt = ev.CreatedAt,
                Id = ev.EventId,
                IsRunning = ev.IsRunning,
                Period = ev.Period.Number,
                TimeInPeriod = ev.TimeInPeriod
            };
        }
    }

    /// <summary>
    /// A clock event carries the shared event fields plus the flag that says whether the clock was
    /// running.
    /// </summary>
    public class ClockEvent : EventBase
    {
        public override GameEnums.EventTypeTOI Type
        {
            get { return GameEnums.EventTypeTOI.GameClock; }
        }

        public bool IsRunning { get; set; }
    }
}
