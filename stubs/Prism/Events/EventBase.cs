// Stand-in for Prism (not served): Prism.Events.EventBase, the subscriber list and delivery shared by
// PubSubEvent and PubSubEvent<TPayload>.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
    public abstract class EventBase
    {
        private readonly List<EventSubscription> _subscriptions = new List<EventSubscription>();

        /// <summary>
        /// Where UIThread subscriptions are delivered; set by the EventAggregator that created the event.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        private protected SubscriptionToken InternalSubscribe(EventSubscription subscription)
        {
            subscription.Token = new SubscriptionToken(Unsubscribe);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        /// <summary>
        /// Delivers the payload to every live subscriber whose filter passes, each on its thread, in
        /// subscription order. Subscribers whose weakly held handler is gone are dropped. An exception of
        /// a PublisherThread (or context-less UIThread) handler reaches the publisher.
        /// </summary>
        private protected void InternalPublish(object payload)
        {
            List<EventSubscription> snapshot;
            lock (_subscriptions)
            {
                snapshot = new List<EventSubscription>(_subscriptions);
            }

            var deliveries = new List<KeyValuePair<ThreadOption, Action>>();
            var dead = new List<EventSubscription>();
            foreach (var subscription in snapshot)
            {
                Action delivery;
                if (!subscription.TryGetDelivery(payload, out delivery))
                    dead.Add(subscription);
                else if (delivery != null)
                    deliveries.Add(new KeyValuePair<ThreadOption, Action>(subscription.ThreadOption, delivery));
            }

            if (dead.Count > 0)
            {
                lock (_subscriptions)
                {
                    _subscriptions.RemoveAll(dead.Contains);
                }
            }

            foreach (var delivery in deliveries)
            {
                Deliver(delivery.Key, delivery.Value);
            }
        }

        private void Deliver(ThreadOption threadOption, Action delivery)
        {
            switch (threadOption)
            {
                case ThreadOption.BackgroundThread:
                    Task.Run(delivery);
                    break;
                case ThreadOption.UIThread:
                    var context = SynchronizationContext;
                    if (context == null || context == SynchronizationContext.Current)
                        delivery();
                    else
                        context.Post(state => delivery(), null);
                    break;
                default:
                    delivery();
                    break;
            }
        }

        /// <summary>
        /// Removes the subscription with this token; an unknown or null token is ignored.
        /// </summary>
        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token.Equals(token));
            }
        }

        public virtual bool Contains(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                return _subscriptions.Exists(s => s.Token.Equals(token));
            }
        }

        /// <summary>
        /// Removes the first subscription of this handler.
        /// </summary>
        private protected void InternalUnsubscribe(Delegate action)
        {
            lock (_subscriptions)
            {
                int index = _subscriptions.FindIndex(s => s.Matches(action));
                if (index >= 0)
                    _subscriptions.RemoveAt(index);
            }
        }

        private protected bool InternalContains(Delegate action)
        {
            lock (_subscriptions)
            {
                return _subscriptions.Exists(s => s.Matches(action));
            }
        }
    }
}
