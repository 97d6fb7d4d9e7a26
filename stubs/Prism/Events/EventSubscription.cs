// Stand-in for Prism (not served): one subscriber of an event: its handler, optional filter, thread and
// token.
using System;

namespace Prism.Events
{
    internal sealed class EventSubscription
    {
        private readonly DelegateReference _action;
        private readonly DelegateReference _filter;
        private readonly Action<Delegate, object> _invoke;
        private readonly Func<Delegate, object, bool> _test;

        /// <param name="invoke">Calls the handler delegate with the payload.</param>
        /// <param name="test">Calls the filter delegate with the payload; unused when filter is null.</param>
        public EventSubscription(Delegate action, Delegate filter, ThreadOption threadOption, bool keepSubscriberReferenceAlive,
            Action<Delegate, object> invoke, Func<Delegate, object, bool> test)
        {
            _action = new DelegateReference(action, keepSubscriberReferenceAlive);
            if (filter != null)
                _filter = new DelegateReference(filter, keepSubscriberReferenceAlive);
            _invoke = invoke;
            _test = test;
            ThreadOption = threadOption;
        }

        public SubscriptionToken Token { get; set; }

        public ThreadOption ThreadOption { get; private set; }

        public bool Matches(Delegate action)
        {
            return _action.Matches(action);
        }

        /// <summary>
        /// Resolves the handler (and filter) and runs the filter on the calling thread. Returns false when
        /// a weakly held handler or filter is gone; delivery is then null. When the filter rejects the
        /// payload, returns true with a null delivery.
        /// </summary>
        public bool TryGetDelivery(object payload, out Action delivery)
        {
            delivery = null;
            Delegate action = _action.Target;
            if (action == null)
                return false;
            if (_filter != null)
            {
                Delegate filter = _filter.Target;
                if (filter == null)
                    return false;
                if (!_test(filter, payload))
                    return true;
            }
            delivery = () => _invoke(action, payload);
            return true;
        }
    }
}
