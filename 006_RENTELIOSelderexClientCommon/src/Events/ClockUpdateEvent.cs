/*
 * Prism event that is its own payload, carrying a clock update and an optional time-before-step
 * value.
 */
using Prism.Events;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class ClockUpdateEvent : PubSubEvent<ClockUpdateEvent>
    {
        public ClockUpdateInfo ClockUpdate { get; set; }
        public int? TimeBeforeStep { get; set; }
    }
}
