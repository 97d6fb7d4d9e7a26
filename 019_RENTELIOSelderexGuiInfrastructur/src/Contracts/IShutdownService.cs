/*
 * Shutdown contract: a cancellable request with an optional callback, a forced shutdown, and
 * quitting.
 */
using System;

namespace RENTELIO.Selderex.Gui.Infrastructure.Contracts
{
    public interface IShutdownService
    {
        void RequestShutdown(Action oncancel=null);
        void ForceShutdown();
        void PerformQuit();
    }
}
