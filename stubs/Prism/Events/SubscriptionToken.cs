// Stand-in for Prism (not served): Prism.Events.SubscriptionToken, the handle Subscribe returns and
// Unsubscribe takes.
using System;

namespace Prism.Events
{
    /// <summary>
    /// Identifies one subscription. Tokens are equal only to themselves (a Guid each), so they can key
    /// dictionaries and be removed from lists. Dispose unsubscribes.
    /// </summary>
    public class SubscriptionToken : IEquatable<SubscriptionToken>, IDisposable
    {
        private readonly Guid _token = Guid.NewGuid();
        private Action<SubscriptionToken> _unsubscribeAction;

        public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
        {
            _unsubscribeAction = unsubscribeAction;
        }

        public bool Equals(SubscriptionToken other)
        {
            if (other == null)
                return false;
            return _token == other._token;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SubscriptionToken);
        }

        public override int GetHashCode()
        {
            return _token.GetHashCode();
        }

        /// <summary>
        /// Removes the subscription from its event; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            var unsubscribe = _unsubscribeAction;
            _unsubscribeAction = null;
            if (unsubscribe != null)
                unsubscribe(this);
        }
    }
}
