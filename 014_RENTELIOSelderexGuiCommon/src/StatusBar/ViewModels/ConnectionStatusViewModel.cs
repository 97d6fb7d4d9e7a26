/*
 * Shows the connection status in the status bar. The constructor registers this instance as the
 * container's IConnectionService and subscribes to ConnectionStatusChangedEvent. Each event sets
 * the status, a translated status text, and a reason line built from the server address. While the
 * status is Error, a timer toggles the status text between empty and translated so that it blinks.
 */
using System.Windows.Threading;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Enums;
using RENTELIO.Selderex.Types.Infrastructure;
using System;
using Unity;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using System.Linq.Expressions;

namespace RENTELIO.Selderex.Gui.Common.StatusBar.ViewModels
{
    public class ConnectionStatusViewModel : ViewModelBase, IConnectionService
    {
        private IServerAddressProvider _ServerAddressProvider;
        private DispatcherTimer dispatcherTimer;

        public ConnectionStatusViewModel(IUnityContainer container)
        {
            // Resolved before the event subscription below, because the handler reads
            // ServiceAddress on every event.
            _ServerAddressProvider = container.Resolve<IServerAddressProvider>();

            // Any later resolve of IConnectionService returns this view model instance.
            container.RegisterInstance<IConnectionService>(this);

            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += OnTimer;
            // 500 ms per tick, so in Error the text is shown for half a second and hidden for half
            // a second.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            // The timer is started but disabled, so it ticks only once a status of Error
            // enables it.
            dispatcherTimer.IsEnabled = false;
            dispatcherTimer.Start();

            container.Resolve<Prism.Events.IEventAggregator>().GetEvent<ConnectionStatusChangedEvent>().Subscribe(statusChangedHandler);
        }

        private ConnectionEnums.ConnectionStatus _CurrentConnectionStatus;
        public ConnectionEnums.ConnectionStatus CurrentConnectionStatus
        {
            get
            {
                return _CurrentConnectionStatus;
            }

            private set
            {
                // Equal values return early, so bindings are notified only on a real change;
                // StatusText and ReasonText raise on every set.
                if (_CurrentConnectionStatus.Equals(value)) return;
                _CurrentConnectionStatus = value;
                RaisePropertyChanged(() => CurrentConnectionStatus);
            }
        }

        private string statustext;
        public string StatusText
        {
            get { return statustext; }
            private set { statustext = value; RaisePropertyChanged(() => StatusText); }
        }

        private string reasontext;
        public string ReasonText
        {
            get { return reasontext; }
            private set { reasontext = value; RaisePropertyChanged(() => ReasonText); }
        }

        private void statusChangedHandler(ConnectionStatusChangedEvent csevent)
        {
            CurrentConnectionStatus = csevent.Status;

            // Blinking runs only while the status is Error; any other status stops it.
            if (CurrentConnectionStatus != ConnectionEnums.ConnectionStatus.Error)
            {
                dispatcherTimer.IsEnabled = false;
            }
            else
            {
                dispatcherTimer.IsEnabled = true;
            }

            // The key from getStatusText goes through Translator; for Error this makes the text
            // visible at first, and the next tick clears it.
            StatusText = Translator.Translate(getStatusText(csevent.Status));

            string msg = _ServerAddressProvider.ServiceAddress;

            // Example: an empty Reason gives just the address, while a set Reason gives the
            // address, a newline, then the translated reason.
            if (string.IsNullOrEmpty(csevent.Reason))
            {
                msg = $"{_ServerAddressProvider.ServiceAddress}";
            }
            else
            {
                msg = $"{_ServerAddressProvider.ServiceAddress}\n{Translator.Translate($"{csevent.Reason}")}";
            }

            ReasonText = msg;
        }

        /// <summary>
        /// Maps a status to the untranslated key that callers pass to Translator.
        /// </summary>
        private string getStatusText(ConnectionEnums.ConnectionStatus s)
        {
            var msg = string.Empty;
            switch (s)
            {
                // NotConnected shows no status text; values not listed here also give an empty
                // string.
                case ConnectionEnums.ConnectionStatus.NotConnected:
                    msg = "";
                    break;
                case ConnectionEnums.ConnectionStatus.Local:
                    msg = "Local";
                    break;
                case ConnectionEnums.ConnectionStatus.Remote:
                    msg = "Connected";
                    break;
                case ConnectionEnums.ConnectionStatus.Error:
                    msg = "Connection error";
                    break;
            }

            return msg;
        }

        private void OnTimer(object sender, EventArgs args)
        {
            if (CurrentConnectionStatus != ConnectionEnums.ConnectionStatus.Error) return;

            // Each tick flips the text: when it is empty it is refilled with the translated Error
            // text, and otherwise it is cleared.
            if (string.IsNullOrEmpty(StatusText))
            {
              StatusText = Translator.Translate(getStatusText(CurrentConnectionStatus));
            }
            else
            {
              StatusText = string.Empty;
            }
        }
    }
}
