using System;
using Prism.Events;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown
{
    /// <summary>
    /// Keeps the subscription tokens of a screen or service, so they can all be dropped at
    /// teardown.
    /// </summary>
    public interface IEventSubscriptionsService
    {
        SubscriptionToken Subscribe<T>(Action<T> ac, ThreadOption? tp = null, Predicate<T> filter = null, bool keepref = false) where T : PubSubEvent<T>, new();
        /// <summary>
        /// Records a token of a subscription made directly on the event.
        /// </summary>
        void AddSubscription<T>(SubscriptionToken token) where T : PubSubEvent<T>, new();
        /// <summary>
        /// Records a token whose event is not named; it is unsubscribed through the token itself.
        /// </summary>
        void AddSubscription(SubscriptionToken token);
        void Unsubscribe<T>(SubscriptionToken token) where T : PubSubEvent<T>, new();
        void Unsubscribe(SubscriptionToken token);
        void UnsubscribeAll();
    }
}
