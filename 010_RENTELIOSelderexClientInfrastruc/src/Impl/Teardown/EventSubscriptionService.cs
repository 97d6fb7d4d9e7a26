/*
 * Tracks Prism event subscriptions so they can be dropped together at teardown. Tokens tied to an
 * event are stored in a dictionary keyed by that event and removed through event.Unsubscribe.
 * Tokens given without an event go in a plain list and are removed by disposing them. Subscribe
 * wraps the aggregator's subscribe call and records the token. UnsubscribeAll empties both stores.
 */
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Teardown
{
    class EventSubscriptionService : IEventSubscriptionsService
    {
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Prism's GetEvent&lt;T&gt; returns the same event object for a type on one aggregator, so
        /// lookups by event find earlier entries.
        /// </summary>
        private Dictionary<EventBase, List<SubscriptionToken>> subscriptions = new Dictionary<EventBase, List<SubscriptionToken>>();
        /// <summary>
        /// Tokens recorded without their event; each unsubscribes itself when disposed.
        /// </summary>
        private List<SubscriptionToken> tokens = new List<SubscriptionToken>();
        public EventSubscriptionService(IEventAggregator eag)
        {
            _eventAggregator = eag;
        }

        public void AddSubscription<T>(SubscriptionToken token) where T : PubSubEvent<T>, new()
        {
            var eve = _eventAggregator.GetEvent<T>();
            if (!subscriptions.ContainsKey(eve))
            {
                subscriptions.Add(eve, new List<SubscriptionToken>());
            }
            // Nothing prevents a duplicate token; adding it twice stores it twice.
            subscriptions[eve].Add(token);
        }

        public void AddSubscription(SubscriptionToken token)
        {
            tokens.Add(token);
        }

        public void UnsubscribeAll()
        {
            tokens.ForEach(x => x.Dispose());
            tokens.Clear();
            foreach (var event_base in subscriptions.Keys)
            {
                foreach (var token in subscriptions[event_base])
                {
                    event_base.Unsubscribe(token);
                }
            }
            // Cleared after the loop, because removing keys while enumerating Keys would throw.
            subscriptions.Clear();
        }

        public void Unsubscribe<T>(SubscriptionToken token) where T : PubSubEvent<T>, new()
        {
            var eve = _eventAggregator.GetEvent<T>();
            // If nothing was recorded for this event, the method does nothing and does not call
            // Unsubscribe on the event either.
            if (subscriptions.ContainsKey(eve))
            {
                var tokenlist = subscriptions[eve];
                tokenlist.Remove(token);
                eve.Unsubscribe(token);
                // The empty list is removed so that no event is kept as a key without tokens.
                if (tokenlist.Count < 1)
                {
                    subscriptions.Remove(eve);
                }
            }
        }

        /// <summary>
        /// For tokens recorded without their event.
        /// </summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            tokens.Remove(token);
            token.Dispose();
        }

        public SubscriptionToken Subscribe<T>(Action<T> ac, ThreadOption? tp = null, Predicate<T> filter = null, bool keepref = false) where T : PubSubEvent<T>, new()
        {
            // The default PublisherThread runs the handler synchronously on the thread that
            // publishes.
            var thread = tp == null ? ThreadOption.PublisherThread : (ThreadOption)tp;
            if (filter == null)
                filter = x => true;

            if(subscriptions == null)
                subscriptions = new Dictionary<EventBase, List<SubscriptionToken>>();

            SubscriptionToken token = null;
            // With keepref false, Prism holds only a weak reference to the handler, so its target
            // must be kept alive elsewhere or the handler stops being called.
            token = _eventAggregator.GetEvent<T>().Subscribe(ac, thread, keepref, filter);            
            AddSubscription<T>(token);

            return token;
        }
    }
}
