/*
 * Start page view model. Its three commands move the shell's main region to the game clock setup
 * (PeriodsView), the send test or the receive test. The commands are rebuilt on each arrival, so
 * they are null until the first navigation to this page.
 */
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
        /// Commands are created on every navigation here, not in the constructor, after the view has
        /// bound them; each is announced so that the view picks it up.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SubscribeCommands();
        }

        /// <summary>
        /// Public and repeatable: each call replaces all three commands with new instances and
        /// raises a notice for each.
        /// </summary>
        public void SubscribeCommands()
        {
            GameClock_Command = new DelegateCommand(() => NavigateGameClock());
            TestSend_Command = new DelegateCommand(() => NavigateSendTest());
            TestReceive_Command = new DelegateCommand(() => NavigateReceiveTest());
            RaisePropertyChanged(() => GameClock_Command);
            RaisePropertyChanged(() => TestSend_Command);
            RaisePropertyChanged(() => TestReceive_Command);
        }

        private void NavigateGameClock()
        {
            // Game clock setup goes through PeriodsView, where a game number and periods are set
            // before MainView is opened.
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(PeriodsView).FullName);
        }

        private void NavigateReceiveTest()
        {
            // Each target is named by the view's full type name.
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(ReceiveTest).FullName);
        }

        private void NavigateSendTest()
        {
            _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(SendTest).FullName);
        }
    }
}
