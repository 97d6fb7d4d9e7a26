/*
 * Drives the game's side menu. It builds five menu entries, picks the start screen from the game
 * status, enables entries and the close command as that status changes, and switches between the
 * live and intermission screens on period transitions. It also shows or hides a game clock whose
 * setup comes from the game's period settings and first listed game event. Services arrive through
 * the constructor and event subscriptions are made in OnNavigatedTo. Clock setup runs through the
 * base Call helper with a work delegate, a completion callback and an error callback.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Gui.Common.GameInformation.Views;
using RENTELIO.Selderex.Gui.Game.Constants;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;
using RENTELIO.Selderex.Gui.Game.MainMenu.Views;
using RENTELIO.Selderex.Gui.GameClock.Clock;
using RENTELIO.Selderex.Gui.GameClock.Main;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels
{
    /// <summary>
    /// KeepAlive is false, so the region does not keep this view model once navigation moves away
    /// from it.
    /// </summary>
    public class MenuViewModel : MenuVMBase, IRegionMemberLifetime
    {
        private readonly IRegionManager _RegionManager;
        private readonly IGuiSetup _GuiSetup;
        private readonly IGameStatusService _GameStatusService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IShutdownService _ShutdownService;
        /// <summary>
        /// Not readonly: InitiateGameClock replaces the injected instance with one resolved from
        /// the container.
        /// </summary>
        private IGameClockService _GameClockService;
        private readonly IGameEventService _GameEventService;
        private readonly ISendGameTimeService _SendGameTimeService;
        private readonly IUnityContainer _UnityContainer;
        private readonly IUnityContainer _Container;
        private readonly IGameBreakService _GameBreakService;
        private readonly IGameInformationService _GameInformationService;

        private bool _IsTestMode;
        /// <summary>
        /// Last period status seen; gameInformationChanged compares it with the current one to
        /// detect transitions.
        /// </summary>
        private GameEnums.PeriodStatus _PeriodLastStatusEnum;
        private bool _CanCloseGame;
        private bool _ClockIsInitialized;
        /// <summary>
        /// True from the start of a clock setup until it fails; after a success it stays set and
        /// ClockIsInitialized keeps callers away.
        /// </summary>
        private bool _ClockIsInitializing;

        public MenuViewModel(IUnityContainer container, IEventAggregator ea, IRegionManager rm, IGuiSetup gs, IGameStatusService gss, IIntermissionService ins, IGameInformationService gis, IShutdownService shs, IStartupArgumentsProvider sap, IGameBreakService gbservice, IGameClockService gcs, IGameEventService ges, ISendGameTimeService SendGameTimeService)
        {
            _RegionManager = rm;
            _GuiSetup = gs;
            _GameStatusService = gss;
            _IntermissionService = ins;
            _ShutdownService = shs;
            _Container = container;
            _GameBreakService = gbservice;
            _IsTestMode = sap.IsTestMode;
            _GameClockService = gcs;
            _GameEventService = ges;
            _SendGameTimeService = SendGameTimeService;
            _GameInformationService = gis;

            // Seeded from the current period, so a status the period already had at construction
            // triggers no navigation.
            _PeriodLastStatusEnum = _IntermissionService.CurrentPeriod.Status;

            // Always executable; CloseGame checks the Official status itself. CanCloseGame is the
            // state that bindings read.
            CloseGameCommand = new DelegateCommand(CloseGame, () => true);
            GameBreakCommand = new DelegateCommand(PerformGameBreakCommand);
            PerformResumeGameCommand = new DelegateCommand(PerformResumeGame);
            // A null argument is treated as hide.
            ShowHideClockCommand = new DelegateCommand<bool?>(b => PerformShowHide(b ?? false));

            // Adds this menu's command to the shared ShowHideClockCommand composite unless it is
            // already there, so repeated construction does not register it twice.
            Gui.Infrastructure.Extensions.CompositeCommandExtensions.RegisterCommandIfNotRegistered(Commands.ShowHideClockCommand, ShowHideClockCommand);
            // The shared composite command outlives the game; when the game closes this menu's
            // command leaves it, so the next game's menu is the only one shown or hidden.
            ea.GetEvent<CloseGameEvent>().Subscribe(x => Commands.ShowHideClockCommand.UnregisterCommand(ShowHideClockCommand));

            // Bindings learn the current resume state at once instead of waiting for the first
            // GameEventsChangedEvent.
            RaisePropertyChanged(() => CanResumeGame);
            RaisePropertyChanged(() => IsBlinking);
        }

        /// <summary>
        /// Runs at most once per view model; ClockIsInitialized is set only in the completion
        /// callback, and _ClockIsInitializing until then, so showing the clock again before that
        /// finishes starts no second setup; a failed setup may be started again. The clock panel
        /// is navigated from that callback, once the clock is initialized.
        /// </summary>
        private void InitiateGameClock(IUnityContainer container)
        {
            if (_ClockIsInitializing) return;
            _ClockIsInitializing = true;
            Call(() =>
            {
                // The clock gets the period setup of the opened game, which is at hand offline too.
                var settings = _IntermissionService.GamePeriodType;

                // Replaces the constructor-injected clock service, so every later clock call goes
                // to this resolved instance.
                _GameClockService = container.Resolve<IGameClockService>();

                // The game's period settings are copied field by field. For example, 3 regular
                // periods and an overtime with Allow false become Regular.Count 3 and OT.Allow
                // false.
                var setup = new Periods();
                setup.Regular.Count = settings.Periods;
                setup.Regular.Length = settings.PeriodLength;
                setup.OT.Allow = settings.OT.Allow;
                setup.OT.Count = settings.OT.Count;
                setup.OT.Length = settings.OT.Length;

                // The clock starts at the current period number for this game number; the
                // following lines may move it further.
                _GameClockService.Initialize(setup, _IntermissionService.CurrentPeriod.Number, _GameInformationService.GameNumber);

                var ged = _GameEventService.GameEventDisplays.FirstOrDefault();

                // With no game event displays, the clock stays where Initialize put it. Otherwise
                // it is set to the first display's event: its period and time in period, or 0 in
                // that period when the event has no time.
                var ge = ged == null ? null : _GameEventService.Get(ged.Id);
                var timeInPeriod = ge?.TimeInPeriod;
                if (ge != null && (timeInPeriod.HasValue))
                {
                    _GameClockService.Set(ge.PeriodNumber, timeInPeriod.Value);
                }
                else if (ge != null)
                {
                    _GameClockService.Set(ge.PeriodNumber, 0);
                }

                return true;
            }, x =>
            {
                // A failed button port only produces a message; the clock commands are still wired
                // and the clock counts as initialized. Both sides are static, so after a change of
                // game they are already wired.
                tryInitButtonListener();

                Common.Commands.StartClock.RegisterCommandIfNotRegistered(GameClock.Clock.Commands.StartClock);
                Common.Commands.StopClock.RegisterCommandIfNotRegistered(GameClock.Clock.Commands.StopClock);
                Common.Commands.StepClock.RegisterCommandIfNotRegistered(GameClock.Clock.Commands.StepClock);
                Common.Commands.StartStopClock.RegisterCommandIfNotRegistered(GameClock.Clock.Commands.StartStopClock);

                ClockIsInitialized = true;
                _RegionManager.RequestNavigate(MainMenuRegionNames.GameClockRegion, typeof(MainView).FullName);
            }, ex =>
            {
                // Reset only on failure, so a later show can retry the setup; a success leaves the
                // flag set.
                _ClockIsInitializing = false;
                HandleException(ex);
            });
        }

        private void tryInitButtonListener()
        {
            try
            {
                // The button listener opens the configured button port; failure is caught so the
                // rest of the completion callback still runs.
                _GameClockService.InitializeBtnListener();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Could not open port '{0}'. The message is:\n{1}", _GameClockService.Settings.ButtonPort, ex.Message));
            }
        }

        #region IRegionMemberLifetime
        public override bool KeepAlive
        {
            get { return false; }
        }
        #endregion

        // Resume Game

        private void PerformResumeGame()
        {
            // The command has no can-execute predicate, so the check is made here; without it a
            // resume could be sent while the game is neither interrupted nor postponed.
            if (!CanResumeGame)
            {
                return;
            }

            Call(() =>
            {
                _GameBreakService.ResumeGame();
                return true;
            }, res => RaisePropertyChanged(() => CanResumeGame));
        }

        // Game Break
        private void PerformGameBreakCommand()
        {
            GameBreakVM viewmodel = _Container.Resolve<GameBreakVM>();
            // Bind runs before the view is created, so the dialog opens on a bound view model.
            // ShowDialog is modal and blocks this command until it closes.
            viewmodel.Bind();
            GameBreakView view = new GameBreakView(viewmodel);
            view.ShowDialog();
        }

        private void PerformShowHide(bool show)
        {
            // Both showing and hiding are refused while another game clock is responsible for
            // sending the game time.
            if (!_SendGameTimeService.IsGameTimeResponsible)
            {
                base.MessageBoxService.ShowInformation("Another gameclock is responsible to broadcast time");
                return;
            }

            if (show)
            {
                PerformShowClockCommand();
            }
            else
            {
                PerformHideClockCommand();
            }
        }

        private void PerformHideClockCommand()
        {
            // Hiding also stops the clock, so a hidden clock does not keep running.
            _GameClockService.Stop();
            _RegionManager.RequestNavigate(MainMenuRegionNames.GameClockRegion, string.Empty);
        }

        private void PerformShowClockCommand()
        {
            // The first time, the panel is navigated from InitiateGameClock's completion callback.
            if (!ClockIsInitialized)
            {
                InitiateGameClock(_Container);
                return;
            }
            _RegionManager.RequestNavigate(MainMenuRegionNames.GameClockRegion, typeof(MainView).FullName);
        }

        #region Commands

        public DelegateCommand CloseGameCommand { get; private set; }
        public DelegateCommand GameBreakCommand { get; private set; }
        public DelegateCommand PerformResumeGameCommand { get; private set; }
        public DelegateCommand<bool?> ShowHideClockCommand { get; private set; } 

        #endregion Commands

        #region Resources

        public string CloseGame_Label { get { return Translator.Translate("Close Game"); } }
        public string GameBreak_Label { get { return Translator.Translate("Gamebreak"); } }
        public string ResumeGame_Label { get { return Translator.Translate("Resume Game"); } }
        public string ShowClock_Label { get { return Translator.Translate("Show Clock"); } }
        public string HideClock_Label { get { return Translator.Translate("Hide Clock"); } }
        #endregion Resources

        #region Binding properties

        /// <summary>
        /// Test mode, taken from the startup arguments, shows the test logo instead of the normal
        /// one.
        /// </summary>
        public BitmapFrame Logo { get { return (_IsTestMode) ? _GuiSetup.TestModeLogo : _GuiSetup.Logo; } }

        #endregion Binding properties

        #region IMenuActions implementation
        #region Overrides
        protected override void CreateMenu()
        {
            MenuItems.Add(new MenuItem(Translator.Translate("Before Game"), "BeforeGameMainView", false, true));
            MenuItems.Add(new MenuItem(Translator.Translate("During Game"), "DuringGameMainView", false, false));
            MenuItems.Add(new MenuItem(Translator.Translate("Intermission"), "IntermissionMainView", false, false));
            MenuItems.Add(new MenuItem(Translator.Translate("Reports"), "ReportsMainView", true, true));
            MenuItems.Add(new MenuItem(Translator.Translate("Settings"), "SettingsMainView", false, true));
            // Runs after the items exist: it overrides the enabled state of the live and
            // intermission entries from the game status.
            updateEnabledStates();
        }

        protected override string ContentRegion { get { return MainMenuRegionNames.MainContent; } }

        /// <summary>
        /// InProgress with an ended period falls to intermission; Ended also goes to intermission;
        /// unknown statuses fall back to pre-match.
        /// </summary>
        protected override string DefaultViewName
        {
            get
            {
                switch (_GameStatusService.CurrentGameStatus)
                {
                    case GameEnums.GameStatus.NotStarted:
                    case GameEnums.GameStatus.ReadyToStart:
                        return "BeforeGameMainView";
                    case GameEnums.GameStatus.InProgress:
                        if (_IntermissionService.CurrentPeriod.IsEnded) return "IntermissionMainView";
                        return "DuringGameMainView";
                    case GameEnums.GameStatus.Ended:
                        return "IntermissionMainView";
                    case GameEnums.GameStatus.Official:
                        return "ReportsMainView";
                    default:
                        return "BeforeGameMainView";
                }
            }
        }
        #endregion Overrides

        private void gameInformationChanged()
        {
            // Enabled states are refreshed on every game information change, even when the period
            // status is unchanged and the method returns early.
            updateEnabledStates();

            var periodStatus = _IntermissionService.CurrentPeriod.Status;

            if (_PeriodLastStatusEnum == periodStatus) return;

            // Only NotStarted to InProgress and InProgress to Ended navigate; any other transition
            // just updates the stored status.
            if ((_PeriodLastStatusEnum == GameEnums.PeriodStatus.NotStarted) && (periodStatus == GameEnums.PeriodStatus.InProgress)) Navigate("DuringGameMainView");
            else if ((_PeriodLastStatusEnum == GameEnums.PeriodStatus.InProgress) && (periodStatus == GameEnums.PeriodStatus.Ended)) Navigate("IntermissionMainView");

            // Updated after any change, navigating or not. For example, stored NotStarted and
            // current InProgress navigate to DuringGameMainView and store InProgress; a later
            // InProgress event then returns early.
            _PeriodLastStatusEnum = periodStatus;
        }

        private void updateEnabledStates()
        {
            // Relies on the GameStatus enum order: every status at or after ReadyToStart enables the
            // live and intermission screens.
            UpdateMenuItems(x => x.TargetViewName == "DuringGameMainView", x => x.IsEnabled = (int)_GameStatusService.CurrentGameStatus >= (int)GameEnums.GameStatus.ReadyToStart);
            UpdateMenuItems(x => x.TargetViewName == "IntermissionMainView", x => x.IsEnabled = (int)_GameStatusService.CurrentGameStatus >= (int)GameEnums.GameStatus.ReadyToStart);
            // Closing is offered only once the game is Official; CloseGame checks this again
            // before forcing shutdown.
            CanCloseGame = _GameStatusService.CurrentGameStatus == GameEnums.GameStatus.Official;
        }

        public bool CanCloseGame
        {
            get { return _CanCloseGame; }
            set
            {
                // Only a real change raises PropertyChanged, so repeated updateEnabledStates calls
                // cause no redundant notifications.
                if (_CanCloseGame == value) return;

                _CanCloseGame = value;
                RaisePropertyChanged(() => CanCloseGame);
            }
        }

        public bool ClockIsInitialized
        {
            get { return _ClockIsInitialized; }
            set
            {
                // Set once, by the clock setup's completion callback; only a real change raises
                // PropertyChanged.
                if (value == _ClockIsInitialized) return;

                _ClockIsInitialized = value;
                RaisePropertyChanged(() => ClockIsInitialized);
            }
        }

        private void CloseGame()
        {
            if (_GameStatusService.CurrentGameStatus != GameEnums.GameStatus.Official)
            {
                return;
            }

            // Forced, because the Official status already covers the confirmation that
            // MainMenuViewModel would otherwise ask for.
            _ShutdownService.ForceShutdown();
        }
        #endregion IMenuActions implementation

        #region INavigationAware implementation
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // Subscriptions are made here rather than in the constructor, and both handlers run on
            // the UI thread because they raise property changes for bindings.
            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => { gameInformationChanged(); }, ThreadOption.UIThread);
            // CanResumeGame is computed on each read, so bindings see new interruption or
            // postponement states only through raises like this one.
            EventSubscriptionsService.Subscribe<GameEventsChangedEvent>(x =>
            {
                RaisePropertyChanged(() => CanResumeGame);
                RaisePropertyChanged(() => IsBlinking);
            }, ThreadOption.UIThread);

            _RegionManager.RequestNavigate(MainMenuRegionNames.ClientInfo, typeof(ClientsInfoView).FullName);
            // The clock region gets an empty view on every arrival, so the clock stays hidden
            // until shown, even if it was initialized earlier.
            _RegionManager.RequestNavigate(MainMenuRegionNames.GameClockRegion, string.Empty);
        }
        #endregion INavigationAware implementation

        // Manage flashing component
        public bool IsBlinking { get { return CanResumeGame; } }
        /// <summary>
        /// True while the game status service reports the game as interrupted or postponed;
        /// IsBlinking mirrors it.
        /// </summary>
        public bool CanResumeGame { get { return _GameStatusService.IsInterrupted || _GameStatusService.IsPostponed; } }
    }
}
