/*
 * Send test page. Every arrival marks the clock as stopped, initialises the game clock service
 * with the default periods and fixed values, and builds StartStopCommand. The command then
 * switches the service between Start and Stop.
 */
using Prism.Commands;
using Prism.Regions;

using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Gui.GameClock.Base;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Test
{
    public class SendTestVM : ViewModelBase
    {
        private IGameClockService _GameClockService;
        private bool _IsRunning;

        public SendTestVM(IGameClockService gcs)
        {
            _GameClockService = gcs;
        }

        public DelegateCommand StartStopCommand { get; set; }

        public void SubscribeCommands()
        {
            StartStopCommand = new DelegateCommand(StartStopBroadCast);
            RaisePropertyChanged(() => StartStopCommand);
        }

        private void StartStopBroadCast()
        {
            // The flag flips only after Start or Stop returns, so if either throws, IsRunning
            // keeps its old value.
            if (IsRunning)
            {
                _GameClockService.Stop();
                IsRunning = false;
            }
            else
            {
                _GameClockService.Start();
                IsRunning = true;
            }
            RaisePropertyChanged(() => IsRunning);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            IsRunning = false;
            var periods = Periods.CreateDefaultSetup();
            // Called on every arrival before the command exists, so the first Start always follows
            // this Initialize.
            _GameClockService.Initialize(periods, 1, 999999);
            SubscribeCommands();
        }

        public bool IsRunning
        {
            get { return _IsRunning; }
            set
            {
                // No equality check: every set raises a notice, even with the same value.
                _IsRunning = value;
                RaisePropertyChanged(() => IsRunning);
            }
        }
    }
}
