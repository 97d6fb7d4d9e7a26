/*
 * Three Prism events, each its own payload type; only ClockConenctionEvent carries data: the
 * timer-running flag and the clock-connection flag.
 */
using Prism.Events;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class ClockStepEvent : PubSubEvent<ClockStepEvent>
    {
    }

    public class ClockConenctionEvent : PubSubEvent<ClockConenctionEvent>
    {
        public bool TimerIsRunning { get; set; }
        public bool ClockConnectionExists { get; set; }
    }

    public class CloseGameEvent : PubSubEvent<CloseGameEvent>
    {
    }
}
