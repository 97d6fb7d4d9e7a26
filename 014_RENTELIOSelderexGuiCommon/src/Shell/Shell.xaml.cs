/*
 * The main window and its view model. ShellVM registers itself as the container's IShellService
 * and keeps the window header as the application name plus an optional suffix. It hands a
 * QuitClientEvent, received on the UI thread, to the shutdown service. Shell cancels every window
 * close and routes it through ShellVM.RequestShutdown instead. It also debounces size changes with
 * a one-second timer, so one ShellResizedEvent is published after resizing stops. The view model
 * becomes the DataContext only once the window has loaded.
 */
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Types.Utility;
using Unity;

namespace RENTELIO.Selderex.Gui.Common.Shell
{
    public interface IShellService
    {
        void SetTitle(string text = null);
    }

    public class ShellVM : PropertyChangedImplementation, IShellService
    {
        private readonly IUnityContainer container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IGuiSetup guisetup;
        private readonly IClientConfiguration _clientConfiguration;

        public ShellVM(IUnityContainer container, IEventAggregator ea, IGuiSetup guisetup, IClientConfiguration clientConfiguration)
        {
            this.container = container;
            _EventAggregator = ea;
            this.guisetup = guisetup;
            _clientConfiguration = clientConfiguration;
            // Any later Resolve<IShellService> gets this same instance, so SetTitle calls made
            // elsewhere reach the bound Header.
            container.RegisterInstance<IShellService>(this);
            ea.GetEvent<QuitClientEvent>().Subscribe(PerformQuit, ThreadOption.UIThread);
            SetTitle();
        }


        private void PerformQuit(QuitClientEvent obj)
        {
            container.Resolve<IShutdownService>().PerformQuit();
        }

        public BitmapFrame Icon => guisetup.ApplicationIcon;
        public double MinWidth => 1024;
        public double MinHeight => 720;
        public WindowState WindowStartupState
        {
            get
            {
                // Both dimensions must be at or below the limits for the window to start
                // maximized. For example, 1366x768 starts maximized, while 1400x1050 opens Normal
                // because its height is over 900.
                if (SystemParameters.PrimaryScreenWidth <= 1500 && SystemParameters.PrimaryScreenHeight <= 900)
                {
                    return WindowState.Maximized;
                }
                else
                {
                    return WindowState.Normal;
                }
            }
        }
        private string header;

        public string Header
        {
            get { return header; }
            private set
            {
                if (header == value) return;
                header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        public void SetTitle(string text = null)
        {
            // Null, empty and whitespace-only text all fall back to the bare application name.
            // Other text is used untrimmed, so "Match 12" gives "<name> - Match 12".
            if (string.IsNullOrEmpty((text ?? string.Empty).Trim()))
            {
                Header = guisetup.ApplicationName;
                return;
            }

            Header = String.Format("{0} - {1}", guisetup.ApplicationName, text);
        }

        internal void RequestShutdown()
        {
            // Exception upload is skipped for the admin tool client, and also when either the log
            // service or the server functions are not registered. Shutdown is requested in every
            // case.
            if (!_clientConfiguration.IsAdminToolClient
                && container.IsRegistered(typeof(ILogService)) && container.IsRegistered(typeof(IServerFunctions)))
            {
                container.Resolve<ILogService>().UploadExceptions();
            }

            container.Resolve<IShutdownService>().RequestShutdown();
        }

        internal void ShellResized()
        {
            _EventAggregator.GetEvent<ShellResizedEvent>().Publish(new ShellResizedEvent());
        }
    }

    public partial class Shell : Window
    {
        readonly Timer _ResizeTimer = new Timer(1000); // 1 second Time-out
        private ShellVM _VM;
        public Shell(ShellVM vm)
        {
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            try
            {
                InitializeComponent();
                _VM = vm;
                _ResizeTimer.Elapsed += resizeTimer_Elapsed;

                Loaded += (s, e) =>
                {
                    DataContext = vm;
                };

                Closing += (s, e) =>
                {
                    // The close is always cancelled here, and whether the application ends is left
                    // to RequestShutdown.
                    e.Cancel = true;
                    vm.RequestShutdown();
                };

                SizeChanged += (s, e) =>
                {
                    resizeStarting();
                };

            }
            catch (Exception ex)
            {
                // Any failure during construction is written to Error.txt on the desktop,
                // replacing earlier contents, and is not rethrown. The window can then exist with
                // none of the handlers after the failing step attached.
                string file = desktop + "\\Error.txt";
                if (!File.Exists(file))
                {
                    File.Create(file).Dispose();
                }
                var innerException = ex.InnerException?.Message;

                File.WriteAllText(file, ex.StackTrace + Environment.NewLine + ex.Message + Environment.NewLine + innerException);
            }
        }

        /// <summary>
        /// Each size change restarts the timer, so Elapsed fires only after changes have stopped
        /// for a full second.
        /// </summary>
        private void resizeStarting()
        {
            _ResizeTimer.Stop();
            _ResizeTimer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by default. The
        /// Stop makes each burst of resizing produce a single notification.
        /// </summary>
        private void resizeTimer_Elapsed(object sender, EventArgs e)
        {
            _ResizeTimer.Stop();
            _VM.ShellResized();
        }
    }
}
