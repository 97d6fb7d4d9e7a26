/*
 * Prism event with no data; its payload is an empty instance of itself.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Client.Shots.Events
{
    public class ShotsChangedEvent : PubSubEvent<ShotsChangedEvent>
    {
    }
}
