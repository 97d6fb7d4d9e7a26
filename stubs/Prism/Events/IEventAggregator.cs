// Stand-in for Prism (not served): Prism.Events.IEventAggregator, the hub that hands out one event
// instance per event type.
namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}
