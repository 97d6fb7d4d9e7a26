/*
 * View row for one game event. The Display properties turn the raw values into text: the clock
 * flag becomes "x" or an empty string, the time becomes formatted strings, and the event type
 * becomes its enum description. The values are filled in by DisplayEventExtensions within this
 * assembly. EventType is the only value with a public setter.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using System;

namespace RENTELIO.Selderex.Client.ToI.Types.Display
{
    public class DisplayEvent
    {
        public string ClockRunningDisplay
        {
            get
            {
                // Example: a running clock shows "x"; a stopped one shows an empty cell.
                return ClockRunning ? "x" : string.Empty;
            }
        }

        public string CreatedAtDisplay
        {
            get
            {
                return CreatedAt.ToRENTELIOLongTimeFormat();
            }
        }

        public string EventTypeDisplay
        {
            get
            {
                return EventType.ToEnumDescription();
            }
        }

        public string TimeInPeriodDisplay
        {
            get
            {
                return TimeInPeriod.ToRENTELIOGameTimeFormat(true);
            }
        }

        public GameEnums.EventTypeTOI EventType { get; set; }

        public int EventId { get; internal set; }

        public bool ClockRunning { get; internal set; }

        public DateTime CreatedAt { get; internal set; }

        public int PeriodNumber { get; internal set; }

        public int TimeInPeriod { get; internal set; }

        public string PlayersInDisplay { get; internal set; }

        public string PlayersOutDisplay { get; internal set; }

        public string Info { get; internal set; }
    }
}
