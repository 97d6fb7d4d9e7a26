/*
 * Prism event; its ClearList flag tells subscribers to empty their list.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Client.FaceOff.Events
{
    public class EventsListChangedEvent : PubSubEvent<EventsListChangedEvent>
    {
        public bool ClearList { get; set; }
    }
}
