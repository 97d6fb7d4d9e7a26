// Stand-in for Prism (not served): holds a subscriber's delegate strongly, or only weakly through its
// target object, as Subscribe's keepSubscriberReferenceAlive asks.
using System;
using System.Reflection;

namespace Prism.Events
{
    /// <summary>
    /// With keepAlive false the target object of the delegate is held through a WeakReference, so a
    /// subscriber that is no longer used elsewhere can be collected and its subscription lapses. A
    /// lambda that captures locals has a closure object as its target, which nothing else holds: such a
    /// handler lapses at the next collection unless it was subscribed with keepAlive true. Static
    /// methods and multicast delegates are always held strongly.
    /// </summary>
    internal sealed class DelegateReference
    {
        private readonly Delegate _strong;
        private readonly WeakReference _weakTarget;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate target, bool keepAlive)
        {
            if (keepAlive || target.Target == null || target.GetInvocationList().Length > 1)
            {
                _strong = target;
            }
            else
            {
                _weakTarget = new WeakReference(target.Target);
                _method = target.Method;
                _delegateType = target.GetType();
            }
        }

        /// <summary>
        /// The delegate, or null once a weakly held target has been collected.
        /// </summary>
        public Delegate Target
        {
            get
            {
                if (_strong != null)
                    return _strong;
                object target = _weakTarget.Target;
                if (target == null)
                    return null;
                return Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }

        public bool Matches(Delegate other)
        {
            if (other == null)
                return false;
            if (_strong != null)
                return _strong.Equals(other);
            return _method.Equals(other.Method) && ReferenceEquals(_weakTarget.Target, other.Target);
        }
    }
}
