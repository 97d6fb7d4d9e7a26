/*
 * Keeps a list of service types to dispose at teardown, one entry per type. DisposeAll resolves
 * each type from the injected container and disposes whatever comes back if it implements
 * IDisposable. For singleton registrations that means the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using Unity;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Teardown
{
    class DisposeableRegistrationService : IDisposeableRegistrationService
    {
        private IUnityContainer _container;
        private List<Type> disposables = new List<Type>();
        public DisposeableRegistrationService(IUnityContainer c)
        {
            _container = c;
        }
        public void RegisterDisposable<SType>()
        {
            // Registering the same type twice keeps a single entry.
            if (!disposables.Any(p => p == typeof(SType)))
                disposables.Add(typeof(SType));
        }
        public void UniregisterDisposeable<SType>()
        {
            if (disposables.Any(p => p == typeof(SType)))
                disposables.Remove(typeof(SType));
        }
        /// <summary>
        /// The list is kept afterwards, so a second call resolves and disposes the same types
        /// again.
        /// </summary>
        public void DisposeAll()
        {
            foreach (var dis in disposables)
            {
                var s = _container.Resolve(dis) as IDisposable;
                if (s != null)
                    s.Dispose();
            }
        }

        public List<Type> GetDisposables()
        {
            // Returns the live list, so changes by the caller alter what DisposeAll visits.
            return disposables;
        }
    }
}
