using System;
using Prism.Events;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Events;

namespace RENTELIO.Selderex.Gui.Infrastructure.Impl
{
    /// <summary>
    /// Ends the program: IsShuttingDownEvent lets the services log out and save, then
    /// ForceShutdownEvent has the App shut down.
    /// </summary>
    class ShutdownService : IShutdownService
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly IMessageBoxService _MessageBoxService;
        private bool _ShuttingDown;

        public ShutdownService(IEventAggregator ea, IMessageBoxService mbs)
        {
            _EventAggregator = ea;
            _MessageBoxService = mbs;
        }

        /// <summary>
        /// ConfirmShutdownEvent lets a view ask its own question (or veto); unless it did, the
        /// user is asked here. When the shutdown is not confirmed the program goes on and oncancel
        /// runs.
        /// </summary>
        public void RequestShutdown(Action oncancel = null)
        {
            // The shell's Closing asks again while the application closes its windows.
            if (_ShuttingDown)
            {
                return;
            }
            ConfirmShutdownEvent confirm = new ConfirmShutdownEvent();
            _EventAggregator.GetEvent<ConfirmShutdownEvent>().Publish(confirm);
            if (confirm.Cancel
                || (!confirm.SkipConfirm && _MessageBoxService.Confirm("Do you really want to exit the application?") != YesNoCancelResult.Yes))
            {
                oncancel?.Invoke();
                return;
            }
            shutdown();
        }

        public void ForceShutdown()
        {
            shutdown();
        }

        /// <summary>
        /// The server asked this client to quit: no question asked.
        /// </summary>
        public void PerformQuit()
        {
            shutdown();
        }

        private void shutdown()
        {
            if (_ShuttingDown)
            {
                return;
            }
            _ShuttingDown = true;
            _EventAggregator.GetEvent<IsShuttingDownEvent>().Publish(new IsShuttingDownEvent { Logout = true });
            _EventAggregator.GetEvent<ForceShutdownEvent>().Publish(new ForceShutdownEvent());
        }
    }
}
