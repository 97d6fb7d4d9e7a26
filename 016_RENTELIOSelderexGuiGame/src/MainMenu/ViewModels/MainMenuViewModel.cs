/*
 * Main-menu shell view model. On each navigation to it, it builds a game-information header,
 * registers that instance in the Unity container under the header type's full name, and requests
 * the header and menu regions. From construction until navigation away it answers
 * ConfirmShutdownEvent.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using RENTELIO.Selderex.Gui.Common.GameInformation.Views;
using RENTELIO.Selderex.Gui.Game.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels
{
    /// <summary>
    /// Main menu shell; while it is the navigation target it asks the operator before shutting down
    /// a match whose status is not Official.
    /// </summary>
    public class MainMenuViewModel : ViewModelBase, IRegionMemberLifetime, INavigationAware
    {
        private IRegionManager _RegionManager;
        private IEventAggregator _EventAggregator;
        private IUnityContainer _container;
        private IGameStatusService _gameStatus;
        private Func<IGameStatusService> _GameStatusFactory;
        private DispatcherSynchronizationContext _UIDisp;
        private SubscriptionToken _shutdownToken;
        
        /// <summary>
        /// Created from the injected factory on first read and cached afterwards, so the service is
        /// first obtained when a shutdown needs confirming.
        /// </summary>
        private IGameStatusService _GameStatusService
        {
            get
            {
                if (_gameStatus == null)
                {
                    _gameStatus = _GameStatusFactory();
                }

                return _gameStatus;
            }
        }

        public MainMenuViewModel(IUnityContainer container, IEventAggregator ea, IRegionManager rm, Func<IGameStatusService> gss)
        {
            _RegionManager = rm;
            _EventAggregator = ea;
            _GameStatusFactory = gss;
            _container = container;

            // The UI dispatcher context is captured so the confirmation dialog can later be shown
            // on the GUI thread. Constructing this view model off that thread throws.
            _UIDisp = SynchronizationContext.Current as DispatcherSynchronizationContext;
            if (_UIDisp == null)
            {
                throw new ArgumentException("Not on GUI Thread");
            }

            var e = _EventAggregator.GetEvent<ConfirmShutdownEvent>();

            // The token is kept so OnNavigatedFrom removes exactly this subscription.
            _shutdownToken = e.Subscribe(x =>
            {
                confirmShutdown(x);
            });
        }

        private void confirmShutdown(ConfirmShutdownEvent x)
        {
            if (_GameStatusService.CurrentGameStatus != GameEnums.GameStatus.Official)
            {
                // Send runs the dialog synchronously on the UI thread, so Cancel and SkipConfirm
                // are set before the handler returns to the publisher. When the status is
                // Official, nothing is set and no question is asked.
                _UIDisp.Send(ui =>
                {
                    var msg = Translator.Translate("Game Status is not '{0}'. Really shutdown?", GameEnums.GameStatus.Official.ToEnumDescription());
                    if (MessageBoxService.Confirm(msg) != YesNoCancelResult.Yes)
                    {
                        x.Cancel = true;
                    }

                    // Set whatever the answer, so the operator is not asked a second time.
                    x.SkipConfirm = true;
                }, null);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _EventAggregator.GetEvent<ConfirmShutdownEvent>().Unsubscribe(_shutdownToken);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var header = new GameInfoView(_container.Resolve<GameInfoVM>());
            // Registered under a fixed name, so each navigation here replaces the header instance
            // that the request below resolves.
            _container.RegisterInstance<object>(typeof(GameInfoView).FullName, header, InstanceLifetime.PerContainer);
            _RegionManager.RequestNavigate(MainMenuRegionNames.HeaderRegion, typeof(GameInfoView).FullName);
            _RegionManager.RequestNavigate(MainMenuRegionNames.MenuRegion, "MenuView");
        }
    }
}
