/*
 * Holds optional metadata for one game event (period, time, team, and the id of an event being
 * edited or deleted) and turns it into XML attributes for a GameEvent element. It can also build
 * that metadata from domain events. Conversion from an event copies the period and time and marks
 * it as an edit when its id is nonzero. The team variant adds the team id on top of the base
 * conversion.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile
{
    internal static class EventAttributesExtensions
    {
        /// <summary>
        /// Only properties that have a value become attributes, and a null input gives an empty
        /// list. An EditEventId of 0 is skipped, while a DeleteEventId of 0 is still written.
        /// PeriodNumber is written as "Period" and TimeInPeriod as "Time", in the order edit,
        /// delete, team, period, time.
        /// </summary>
        public static List<XAttribute> GetAsXml(this EventAttributes x)
        {
            var list = new List<XAttribute>();
            if (x != null)
            {
                if (x.EditEventId.HasValue)
                {
                    if (x.EditEventId.Value != 0)
                        list.Add(new XAttribute("EditEventId", x.EditEventId.Value));
                }
                if (x.DeleteEventId.HasValue)
                    list.Add(new XAttribute("DeleteEventId", x.DeleteEventId.Value));
                if (x.TeamId.HasValue)
                    list.Add(new XAttribute("TeamId", x.TeamId.Value));
                if (x.PeriodNumber.HasValue)
                    list.Add(new XAttribute("Period", x.PeriodNumber.Value));
                if (x.TimeInPeriod.HasValue)
                    list.Add(new XAttribute("Time", x.TimeInPeriod.Value));
            }
            return list;
        }

        public static EventAttributes ToEventAttributes(this EventBase ev)
        {
            EventAttributes attribs = new EventAttributes
            {
                PeriodNumber = ev.Period,
                TimeInPeriod = ev.TimeInPeriod
            };

            // An Id of 0 leaves EditEventId null, so GetAsXml writes no EditEventId attribute for
            // this event.
            if (ev.Id != 0)
                attribs.EditEventId = ev.Id;

            return attribs;
        }

        public static EventAttributes ToEventAttributes(this EventBaseTeam ev)
        {
            // The cast selects the EventBase overload; without it this call would resolve to this
            // same method and recurse.
            EventAttributes attribs = ((EventBase)ev).ToEventAttributes();
            attribs.TeamId = ev.Team.Id;

            return attribs;
        }
    }

    internal class EventAttributes
    {
        #region Property

        internal int? PeriodNumber { get; set; }
        internal int? TimeInPeriod { get; set; }
        internal int? TeamId { get; set; }
        internal int? EditEventId { get; set; }
        internal int? DeleteEventId { get; set; }

        #endregion
    }
}
