using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown
{
    /// <summary>
    /// Service types to dispose when a game is closed.
    /// </summary>
    public interface IDisposeableRegistrationService
    {
        void RegisterDisposable<SType>();
        void UniregisterDisposeable<SType>();
        /// <summary>
        /// Resolves each registered type and disposes it.
        /// </summary>
        void DisposeAll();
        List<Type> GetDisposables();
    }
}
