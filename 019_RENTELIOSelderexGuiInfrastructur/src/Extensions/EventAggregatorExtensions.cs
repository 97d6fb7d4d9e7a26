using Prism.Events;

namespace RENTELIO.Selderex.Gui.Infrastructure.Extensions
{
    public static class EventAggregatorExtensions
    {
        /// <summary>
        /// Publishes the payload on its own event, e.g. ea.FireEvent(new ZoneChangedEvent()). When
        /// payload is null, a new instance is published; the published object is returned.
        /// </summary>
        public static TEventType FireEvent<TEventType>(this IEventAggregator ea, TEventType payload = default(TEventType)) where TEventType : PubSubEvent<TEventType>, new()
        {
            if (payload == null)
            {
                payload = new TEventType();
            }
            ea.GetEvent<TEventType>().Publish(payload);
            return payload;
        }
    }
}
