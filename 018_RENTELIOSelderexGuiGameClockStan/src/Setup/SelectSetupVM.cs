using Prism.Commands;
using Prism.Regions;

using RENTELIO.Selderex.Gui.GameClock.Base;
using RENTELIO.Selderex.Gui.GameClock.StandAlone.Test;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup
{
    public class SelectSetupVM : ViewModelBase
    {
        private IRegionManager _RegionManager;

        public SelectSetupVM(IRegionManager rm)
        {
            _RegionManager = rm;
        }

        public DelegateCommand GameClock_Command { get; set; }
        public DelegateCommand TestSend_Command { get; set; }
        public DelegateCommand TestReceive_Command { get; set; }

        /// <summary>
        /// Commands are created on every navigation here, not in the constructor. The view binds to
        /// them without a change notification, so they must exist before the bindings are read.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SubscribeCommands();
        }

        public void SubscribeCommands()
        {
            GameClock_Command = new DelegateCommand(() => NavigateGameClock());
            TestSend_Command = new DelegateCommand(() => NavigateSendTest());
            TestReceive_Command = new DelegateCommand(() => NavigateRecieveTest());
        }

        private void NavigateGameClock()
        {
            // All targets replace the single main content region of the shell.
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(PeriodsView).FullName);
        }

        private void NavigateRecieveTest()
        {
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(ReceiveTest).FullName);
        }

        private void NavigateSendTest()
        {
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(SendTest).FullName);
        }
    }
}
