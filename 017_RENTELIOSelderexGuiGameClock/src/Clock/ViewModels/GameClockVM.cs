/*
 * View model for the main clock panel. It turns UI commands into calls on the game clock service,
 * and registers its start, stop, start/stop and step commands with the shared composite commands.
 * Only when the service is neither a face-off nor a game client does it start the receiver and a
 * background thread running ReceiveOther. If that thread fails, the user is asked on the UI thread
 * whether to close the application or restart the listener. The settings and set-clock dialogs
 * open modally. The settings path releases the service's button listener before its dialog and
 * re-creates it afterwards.
 */
using Prism.Commands;
using Prism.Events;
using System;
using System.Runtime;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types;
using RENTELIO.Selderex.Gui.GameClock.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.GameClock.Clock.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using Unity;
using RENTELIO.Base.Extensions;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels
{
    public class GameClockVM : ViewModelBase
    {
        private IUnityContainer _Container;
        private IGameClockService _GameClockService;
        private IEventAggregator _EventAggregator;
        private IShutdownService _ShutdownService;
        private IMessageBoxService _MessageBoxService;

        private bool MessageIsOpen = false;
        private Thread _ClockThread;

        /// <summary>
        /// The dispatcher is captured on the constructing thread, so errors from the listener
        /// thread can be shown back on it.
        /// </summary>
        private Dispatcher CurrentDispatcher;
        private Thread StaThread;

        public GameClockVM(IUnityContainer c, IEventAggregator ea, IGameClockService gcs, IMessageBoxService msb, IShutdownService ss)
        {
            _Container = c;
            _GameClockService = gcs;
            _EventAggregator = ea;
            _MessageBoxService = msb;
            _ShutdownService = ss;

            this.StepCommand = new DelegateCommand<string>(this.performStepCommand);
            this.SetClockCommand = new DelegateCommand(this.performSetClockCommand);
            this.SettingsCommand = new DelegateCommand(this.performSettingsCommand);
            this.PrevPeriodCommand = new DelegateCommand(this.performPrevPeriodCommand);

            this.StartStopCommand = new DelegateCommand(performStartStop);
            // Enabled only while the last available period is greater than the current one. For
            // example, with last 3 and current 2 it is enabled; at current 3 it is disabled.
            this.NextPeriodCommand = new DelegateCommand(this.performNextPeriodCommand, () => _GameClockService.GetLastAvailablePeriod() > _GameClockService.GetGameClockInfo().PeriodNo);

            this.StartCommand = new DelegateCommand(performStartCommand);
            this.StopCommand = new DelegateCommand(performStopCommand);

            Commands.StartStopClock.RegisterCommand(this.StartStopCommand);
            Commands.StartClock.RegisterCommand(this.StartCommand);
            Commands.StopClock.RegisterCommand(this.StopCommand);
            Commands.StepClock.RegisterCommand(this.StepCommand);

            if (!_GameClockService.IsFaceOffClient && !_GameClockService.IsGameClient)
            {
                // Captured before the listener thread starts, because OnException uses it. When
                // this branch is skipped no thread exists, so OnException is never reached.
                CurrentDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

                this.InitiateReceiver();
                this.InitiateClockListenerThread();
            }
        }

        private void InitiateReceiver()
        {
            _GameClockService.InitiateReceiver();
        }
        private void InitiateClockListenerThread()
        {
            _ClockThread = new Thread(ListenToClockUpdates);
            // A background thread does not keep the process alive when the application exits.
            _ClockThread.IsBackground = true;
            _ClockThread.Start();
        }

        /// <summary>
        /// Runs ReceiveOther on the worker thread. Any exception ends the thread and is handed to
        /// OnException.
        /// </summary>
        private void ListenToClockUpdates()
        {
            try
            {
                _GameClockService.ReceiveOther();
            }
            catch (Exception ex)
            {
                this.OnException(ex);
            }
        }

        private void OnException(Exception e)
        {
            // Marshals the prompt to the UI thread. Yes forces a shutdown; any other answer starts
            // a fresh listener thread.
            CurrentDispatcher.BeginInvoke(
                    DispatcherPriority.Input,
                    new Action(() =>
                    {
                        var result = _MessageBoxService.Confirm(string.Format("{0} \n {1}", e.Message, "Close this application?"), false);
                        OnDialogResult(result == YesNoCancelResult.Yes);
                    }));
        }

        private void OnDialogResult(bool closeapplication)
        {
            if (closeapplication)
            {
                _ShutdownService.ForceShutdown();
            }
            else
            {
                // Each failure that is answered with something other than Yes starts one new
                // thread, replacing the one that ended.
                this.InitiateClockListenerThread();
            }
        }

        public DelegateCommand<string> StepCommand { get; private set; }
        public DelegateCommand SetClockCommand { get; private set; }
        public DelegateCommand SettingsCommand { get; private set; }
        public DelegateCommand PrevPeriodCommand { get; private set; }
        public DelegateCommand NextPeriodCommand { get; private set; }

        public DelegateCommand StartCommand { get; private set; }
        public DelegateCommand StopCommand { get; private set; }

        public DelegateCommand StartStopCommand { get; private set; }

        public string Period_Label { get { return string.Format("Period"); } }
        public string TimeInPeriod_Label { get { return string.Format("Time"); } }

        public string Start_Label { get { return string.Format("Start (F1)"); } }
        public string Stop_Label { get { return string.Format("Stop (F2)"); } }

        public string StepMinusSec_ToolTip { get { return string.Format("Step backwards by 1 second"); } }
        public string StepMinusTenth_ToolTip { get { return string.Format("Step backwards by 1 tenth of a second"); } }
        public string StepPlusSec_ToolTip { get { return string.Format("Step forwards by 1 second"); } }
        public string StepPlusTenth_ToolTip { get { return string.Format("Step forwards by 1 tenth of a second"); } }
        public string NextPeriod_ToolTip { get { return string.Format("Next period"); } }

        public string SetClock_Label { get { return string.Format("Set Clock..."); } }
        public string Settings_Label { get { return string.Format("Settings..."); } }

        /// <summary>
        /// Read live from the service on every access, not cached.
        /// </summary>
        public GameClockInfo GameClockInfo { get { return _GameClockService.GetGameClockInfo(); } }

        private void tryInitButtonListener()
        {
            try
            {
                _GameClockService.InitializeBtnListener();
            }
            catch (Exception ex)
            {
                // Reports the configured port name with the error text in a plain message box.
                System.Windows.MessageBox.Show(string.Format("Could not open port '{0}'. The message is:\n{1}", this._GameClockService.Settings.ButtonPort, ex.Message));
            }
        }

        private void performStartCommand()
        {
            this.Call(() => { _GameClockService.Start(); });
        }
        private void performStartStop()
        {
            this.Call(() =>
            {
                var gci = _GameClockService.GetGameClockInfo();
                // With no clock info nothing happens. Otherwise a running clock is stopped and a
                // stopped one is started.
                if (gci == null) return;
                if (gci.IsRunning)
                    _GameClockService.Stop();
                else
                    _GameClockService.Start();
            });
        }

        private void performStopCommand()
        {
            this.Call(() => { _GameClockService.Stop(); });
        }

        /// <summary>
        /// Changing the period also resets the time in the period to 0. Once the period is set,
        /// next period rechecks whether it can run.
        /// </summary>
        private void performPrevPeriodCommand()
        {
            this.Call(() => { _GameClockService.Set(GameClockInfo.PeriodNo - 1, 0, false); return true; }, res => this.NextPeriodCommand.RaiseCanExecuteChanged());
        }

        private void performNextPeriodCommand()
        {
            // From period 2 this sets period 3 at time 0. If 3 is the last available period, the
            // refresh afterwards disables the command.
            this.Call(() => { _GameClockService.Set(GameClockInfo.PeriodNo + 1, 0, false); return true; }, res => this.NextPeriodCommand.RaiseCanExecuteChanged());
        }

        private void performStepCommand(string stepsStr)
        {
            int steps;
            // The step count comes from the command parameter string. For example, "-10" gives
            // Step(-10); a non-numeric parameter throws before the service is called.
            if (!int.TryParse(stepsStr, out steps))
                throw new ArgumentException("Steps");

            this.Call(() => { _GameClockService.Step(steps); });
        }

        private void performSettingsCommand()
        {
            var settingsVm = _Container.Resolve<EditSettingsVM>();

            this.Call(
                () =>
                {
                    // The service's button listener is released before Init opens the configured
                    // port for the button test. The order matters: listener off, dialog, test port
                    // closed, listener back on.
                    this._GameClockService.DisposeBtnListener();
                    settingsVm.Init();
                    return settingsVm;
                },
                vm =>
                {
                    var view = new EditSettingsView(vm);
                    view.ShowDialog();
                    vm.CloseSerialPort();

                    this.tryInitButtonListener();
                });
        }

        private void performSetClockCommand()
        {
            var vm = _Container.Resolve<SetClockVM>();
            vm.InitVM();

            var v = new SetClockView(vm);
            v.ShowDialog();

            // The dialog may have changed the period, so both period commands re-evaluate whether
            // they can run.
            this.NextPeriodCommand.RaiseCanExecuteChanged();
            this.PrevPeriodCommand.RaiseCanExecuteChanged();
        }
    }
}
