using System.Collections.Generic;
using System.Xml.Linq;

namespace RENTELIO.Selderex.Client.Common.Impl.LocalGameFile
{
    /// <summary>
    /// The common attributes of a GameEvent element written by a client; unset values are left
    /// out.
    /// </summary>
    public class EventAttributes
    {
        public int? PeriodNumber { get; set; }
        public int? Time { get; set; }
        public int? TeamId { get; set; }
        public int? EditEventId { get; set; }
        public int? DeleteEventId { get; set; }
        /// <summary>
        /// Marks an event whose time was moved by a clock step; written only when true.
        /// </summary>
        public bool IsSteppedThrough { get; set; }
    }

    public static class EventAttributesExtensions
    {
        /// <summary>
        /// Returns an empty list for null input. An EditEventId of 0 means a new event and is not
        /// written, while a DeleteEventId is always written.
        /// </summary>
        public static List<XAttribute> GetAsXml(this EventAttributes x)
        {
            var list = new List<XAttribute>();
            if (x != null)
            {
                if (x.EditEventId.HasValue && x.EditEventId.Value != 0)
                    list.Add(new XAttribute("EditEventId", x.EditEventId.Value));
                if (x.DeleteEventId.HasValue)
                    list.Add(new XAttribute("DeleteEventId", x.DeleteEventId.Value));
                if (x.TeamId.HasValue)
                    list.Add(new XAttribute("TeamId", x.TeamId.Value));
                if (x.PeriodNumber.HasValue)
                    list.Add(new XAttribute("Period", x.PeriodNumber.Value));
                if (x.Time.HasValue)
                    list.Add(new XAttribute("Time", x.Time.Value));
                if (x.IsSteppedThrough)
                    list.Add(new XAttribute("IsSteppedThrough", true));
            }
            return list;
        }
    }
}
