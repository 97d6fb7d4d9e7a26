// Stand-in for Prism (not served): Prism.Events.EventAggregator, one event instance per event type,
// safe to call from any thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        /// <summary>
        /// The context of the thread that built the aggregator (the UI thread in a GUI program, usually
        /// none in a console or test); UIThread subscriptions are delivered through it.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (_events.TryGetValue(typeof(TEventType), out existing))
                    return (TEventType)existing;

                var created = new TEventType();
                created.SynchronizationContext = _synchronizationContext;
                _events.Add(typeof(TEventType), created);
                return created;
            }
        }
    }
}
