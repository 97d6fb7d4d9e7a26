/*
 * Drives the main content area. On each navigation to it, it builds the popup command and links it
 * into the shared ShowPopupCommand composite, fills the popup, on-ice, line-up, out-of-game,
 * custom-groups and keyboard regions, and publishes the current clock. Services come from the
 * Unity container in the constructor. ShowPopup is the shared state: the command sets it from a
 * "true"/"false" string, and its setter re-evaluates the command, which is enabled only when the
 * requested value differs from the current one. Leaving the view or closing the game removes the
 * command from the composite.
 */
namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    using global::RENTELIO.Selderex.Gui.Common.GameInformation.Views;
    using global::RENTELIO.Selderex.Gui.ToI.OnIce.Views;
    using global::RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
    using global::RENTELIO.Selderex.Client.Common.Events;
    using global::RENTELIO.Selderex.Client.ToI;
    using global::RENTELIO.Selderex.Client.ToI.Contracts;
    using global::RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Base;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using global::RENTELIO.Selderex.Gui.ToI.Base;
    using global::RENTELIO.Selderex.Gui.ToI.GameInfo;
    using global::RENTELIO.Selderex.Gui.ToI.Lines;
    using global::RENTELIO.Selderex.Gui.ToI.Lines.Views;
    using global::RENTELIO.Selderex.Gui.ToI.Main.Views;
    using global::RENTELIO.Selderex.Gui.ToI.OnIce;
    using global::RENTELIO.Selderex.Gui.ToI.Registered.Views;
    using global::Prism.Commands;
    using global::Prism.Events;
    using global::Prism.Regions;
    using global::System.Linq;
    using global::System.Windows;
    using global::System.Windows.Controls;
    using global::RENTELIO.Types.Common;
    using global::RENTELIO.Types.Infrastructure.Messages;
    using global::RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
    using global::Unity;

    public class MainContentVM : ToIVMBase
    {
        #region Constructors

        public MainContentVM(IUnityContainer c)
        {
            _Container = c;
            _RegionManager = _Container.Resolve<IRegionManager>();
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _EventAggregator = _Container.Resolve<IEventAggregator>();
        }

        #endregion

        #region Properties

        public DelegateCommand<string> ShowPopupCommand { get; set; }

        #endregion

        #region Methods

        private void subscribe()
        {
            // With ShowPopup false, the parameter "true" enables the command and "false" disables
            // it; bool.Parse throws for any other string, including null.
            ShowPopupCommand =
                new DelegateCommand<string>(updatePopup,
                    x => ShowPopup != bool.Parse(x));

            // The Contains check keeps this instance from being added to the composite twice.
            if (!RENTELIO.Selderex.Gui.ToI.Commands.ShowPopupCommand.RegisteredCommands.Contains(ShowPopupCommand))
                RENTELIO.Selderex.Gui.ToI.Commands.ShowPopupCommand.RegisterCommand(ShowPopupCommand);
            // The shared composite command outlives the game; when the game closes this popup's
            // command leaves it, so only the next game's popup state is checked.
            _EventAggregator.GetEvent<CloseGameEvent>().Subscribe(x => RENTELIO.Selderex.Gui.ToI.Commands.ShowPopupCommand.UnregisterCommand(ShowPopupCommand));
        }

        private void updatePopup(string obj)
        {
            bool showParam = false;

            // Values other than "true" or "false" (case-insensitive, surrounding whitespace
            // allowed) are rejected with a MessageException instead of silently using false.
            if (!bool.TryParse(obj, out showParam))
                throw new MessageException("Parameter must be a bool");

            ShowPopup = showParam;
        }

        private void publishLatestClock()
        {
            // The time comes from ShiftService for CurrentPeriod, and both values go out together
            // in one ClockUpdateEvent, so subscribers see a matching period and time.
            int timeInPeriod = ShiftService.GetTime(CurrentPeriod);

            _EventAggregator.GetEvent<ClockUpdateEvent>()
                            .Publish(new ClockUpdateEvent
                                         {
                                             ClockUpdate = new ClockUpdateInfo
                                                               {CurrentPeriod = CurrentPeriod, TimeInPeriod = timeInPeriod}
                                         });
        }

        #endregion

        #region Fields

        private readonly IUnityContainer _Container;
        private readonly IRegionManager _RegionManager;
        private readonly IEventAggregator _EventAggregator;
        private readonly ITimeOnIceService _TimeOnIceService;

        #endregion

        #region Properties
        private bool _ShowPopup;

        public bool ShowPopup
        {
            get => _ShowPopup;
            set
            {
                _ShowPopup = value;
                RaisePropertyChanged(() => ShowPopup);
                // Re-evaluating CanExecute after every set keeps the command disabled for the
                // value just applied; the null check covers sets made before subscribe has built
                // the command.
                ShowPopupCommand?.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Methods (overrides)

        /// <inheritdoc />
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance on every navigation here.
            return true;
        }

        /// <inheritdoc />
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Once the command is out of the composite, the composite no longer checks or runs
            // this view model's popup state.
            RENTELIO.Selderex.Gui.ToI.Commands.ShowPopupCommand.UnregisterCommand(
                ShowPopupCommand);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // subscribe runs first so that ShowPopupCommand exists and is registered before the
            // regions are filled.
            subscribe();

            _RegionManager.RequestNavigate(Constants.RegionNamesMainContent.PopUpRegion, typeof(PopupView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMainContent.PlayersOnIceRegion, typeof(PlayersOnIceView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineUps, typeof(TabControlView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMainContent.OutOfGamePlayersRegion, typeof(RegisteredOutOfGamesView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMainContent.CustomGroupsRegion, typeof(CustomGroupsView).FullName);
            _RegionManager.RequestNavigate(Constants.RegionNamesMainContent.KeyboardInputRegion, typeof(KeyboardInputView).FullName);

            publishLatestClock();
        }

        #endregion
    }
}
