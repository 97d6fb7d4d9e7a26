/*
 * Backs the ToI menu: settings, reports and player-check commands, the logo, and a blinking flag
 * that warns when the player lists differ. Construction only stores services; the work starts in
 * PerformInit on navigation. PerformInit picks the home or guest player selector by client side,
 * checks for differences once, builds the commands and subscribes to PlayerDiffsChangedEvent. Each
 * check fetches the differences through the selector: any difference sets IsBlinking, and a change
 * event can open the accept dialog on its own before the first period starts.
 * _CheckPlayersIsVisible marks the time the check dialog is open, so a check triggered meanwhile
 * does not open a second one.
 */
namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    using global::RENTELIO.Selderex.Client.Common;
    using global::RENTELIO.Selderex.Client.Common.Contracts;
    using global::RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
    using global::RENTELIO.Selderex.Client.Common.Events;
    using global::RENTELIO.Selderex.Client.Common.CommonTypes;
    using global::RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
    using global::RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
    using global::RENTELIO.Selderex.Client.ToI;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Base;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Contracts;
    using global::RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using global::RENTELIO.Selderex.Gui.ToI.Base;
    using global::RENTELIO.Selderex.Gui.ToI.Utility;
    using global::RENTELIO.Types.Infrastructure;
    using global::RENTELIO.Types.Infrastructure.Messages;
    using global::Prism.Commands;
    using global::Prism.Events;
    using global::Prism.Regions;
    using global::System;
    using global::System.Media;
    using global::System.Windows;
    using global::System.Windows.Input;
    using global::System.Windows.Media.Imaging;
    using global::RENTELIO.Types.Common;
    using global::Unity;

    public class MenuVM : ToIVMBase
    {
        private readonly IToIDialogService _DialogService;
        private readonly IGuiSetup _GuiSetup;
        private IPlayerSelectorService _PlayerSelectorService;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IUnityContainer _UnityContainer;
        private readonly IIntermissionService _IntermissionService;
        public MenuVM(IUnityContainer c,
                      IEventAggregator ea,
                      ITimeOnIceService tois,
                      IGuiSetup gs,
                      IIntermissionService iis,
                      IStartupArgumentsProvider sap,
                      IToIDialogService tds)
        {
            _UnityContainer = c;
            _GuiSetup = gs;
            _TimeOnIceService = tois;
            _IntermissionService = iis;
            _IsTestMode = sap.IsTestMode;
            _DialogService = tds;
        }

        private void PerformInit()
        {
            // The selector must be resolved before updateNeedCheck and the commands run, since
            // every difference check goes through it.
            if (_TimeOnIceService.IsHomeClient)
                _PlayerSelectorService = _UnityContainer.Resolve<IPlayerSelectorServiceHome>();
            else
                _PlayerSelectorService = _UnityContainer.Resolve<IPlayerSelectorServiceGuest>();

            // false: the first check on opening only sets the blinking flag and never pops up the
            // dialog.
            updateNeedCheck(false);

            var showSettings = _IntermissionService.FirstTimeOpenGame;
            subscribeCommands();
            subscribeEvents();
        }

        private void subscribeCommands()
        {
            ShowSettingsCommand = new DelegateCommand(showSettingsDialog);
            CheckPlayersCommand = new DelegateCommand(performCheckPlayers);
            ReportsCommand = new DelegateCommand(performReports);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performReports()
        {
            _DialogService.ShowReports();
        }

        private void subscribeEvents()
        {
            EventSubscriptionsService.Subscribe<PlayerDiffsChangedEvent>(
                handlePlayerDiffsChanged,
                ThreadOption.UIThread,
                null,
                false);
        }

        private void showSettingsDialog()
        {
            _DialogService.ShowSettingsDialog();
        }

        public DelegateCommand ShowSettingsCommand { get; set; }
        public DelegateCommand CheckPlayersCommand { get; private set; }
        public DelegateCommand ReportsCommand { get; private set; }

        public string CheckPlayers_Label => Translator.Translate("Check players");

        public string Reports_Label => Translator.Translate("Reports");

        public string Settings_Label => Translator.Translate("Settings");

        public string CheckPenalties_Label => Translator.Translate("Check penalties");

        private bool _IsTestMode;
        /// <summary>
        /// Test mode is read once from the startup arguments in the constructor, so the logo does
        /// not change while this view model lives.
        /// </summary>
        public BitmapFrame Logo => _IsTestMode ? _GuiSetup.TestModeLogo : _GuiSetup.Logo;



        private ExecutionResult getAllPlayerDiffs()
        {
            return _PlayerSelectorService.GetPlayerDiffs();
        }

        private bool _CheckPlayersIsVisible;
        private bool _IsBlinking;

        /// <summary>
        /// Example: a difference event arrives in the first period before it has started, with no
        /// check dialog open and differences present; IsBlinking becomes true and the dialog opens.
        /// The same event after the period has started, or the initial call with false, only
        /// updates the blinking flag.
        /// </summary>
        private void updateNeedCheck(bool showCheckPlayers)
        {
            this.Call(
                () => getAllPlayerDiffs(),
                er =>
                {
                    IsBlinking = er.HasMessages;

                    if (!_CheckPlayersIsVisible && IsBlinking && showCheckPlayers && _IntermissionService.CurrentPeriod.IsFirstPeriod && !_IntermissionService.CurrentPeriod.IsStarted)
                        performCheckPlayers();
                }
            );
        }

        private void handlePlayerDiffsChanged(PlayerDiffsChangedEvent payload)
        {
            updateNeedCheck(true);
        }

        private void showSelectSides()
        {
        }

        /// <summary>
        /// With differences, the user is asked to accept them; on Yes the selector accepts them and
        /// the callback clears the visible flag. With none, an information box is shown, and the
        /// flag is set around it because UI-thread events can still arrive while the box is open.
        /// </summary>
        private void performCheckPlayers()
        {
            this.Call(
                () => getAllPlayerDiffs(),
                er =>
                {
                    if (er.HasMessages)
                    {
                        _CheckPlayersIsVisible = true;
                        if (MessageBoxService.Confirm(er, "Accept changes?") == YesNoCancelResult.Yes)
                            this.Call(
                                () =>
                                {
                                    _PlayerSelectorService.AcceptPlayerDiffs();
                                    return true;
                                },
                                x => _CheckPlayersIsVisible = false
                            );
                    }
                    else
                    {
                        _CheckPlayersIsVisible = true;
                        MessageBoxService.ShowInformation("All players are the same as in Game Client");
                        _CheckPlayersIsVisible = false;
                    }
                }
            );
        }

        public bool IsBlinking
        {
            get => _IsBlinking;
            set
            {
                // Notifies only on a real change, so repeated checks with the same result do not
                // re-raise the binding.
                if (_IsBlinking == value)
                    return;
                _IsBlinking = value;
                RaisePropertyChanged(() => IsBlinking);
            }
        }

        private bool _NeedPenaltyCheck;
        /// <summary>
        /// Unlike IsBlinking, this raises PropertyChanged on every set, even when the value is
        /// unchanged.
        /// </summary>
        public bool NeedPenaltyCheck
        {
            get => _NeedPenaltyCheck;
            set
            {
                _NeedPenaltyCheck = value;
                RaisePropertyChanged(() => NeedPenaltyCheck);
            }
        }

        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // All commands, services and subscriptions are set up here rather than in the
            // constructor, so they exist only once the menu has been navigated to.
            PerformInit();
        }
    }
}
