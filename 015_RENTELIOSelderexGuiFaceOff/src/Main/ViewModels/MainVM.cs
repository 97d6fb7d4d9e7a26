/*
 * Drives the main face-off screen. At construction it pulls its services from the Unity container,
 * builds and registers the game info view and the left and right team info views, and creates the
 * zone, team, face-off and icing commands. When settings ask for the internal clock, it also
 * initializes the game clock from the period setup and the last recorded game event. OnNavigatedTo
 * subscribes to clock and game-information updates and fills the screen's regions with views by
 * name, including the views registered here. Zone and team commands go through ValidatePossChanges
 * into HandleChangeZone or HandleChangeTeam, which update the possession service and publish
 * events through the event aggregator. The face-off and icing commands check period and clock
 * state before opening the registration dialogs.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Types;
using System.Windows.Input;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using RENTELIO.Selderex.Gui.Common.GameInformation.Views;
using RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels;
using RENTELIO.Selderex.Gui.FaceOff.Utility;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.FaceOff.Register;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using System.Timers;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using Zone = RENTELIO.Base.Enums.GameEnums.Zone;
using HomeGuest = RENTELIO.Base.Enums.GameEnums.HomeGuest;
using PeriodStatus = RENTELIO.Base.Enums.GameEnums.PeriodStatus;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels
{
    public class MainVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        private IRegionManager _RegionManager;
        private IPossessionService _PossessionService;
        private IFaceOffService _FaceOffService;
        private IFaceOffDialogService _DialogService;
        private IIntermissionService _IntermissonService;
        private IGameInformationService _GameInformationService;
        /// <summary>
        /// Stays null unless settings enable the internal clock, because InitiateGameClock is the
        /// only place it is resolved; any use of it must sit behind that setting.
        /// </summary>
        private IGameClockService _GameClockService;
        private ISettingsService _settingsService;
        private ISendExternalClockUpdateService _sendExternalClockUpdateService;
        private ITeamService _TeamService;
        private IEventAggregator _EventAggregator;
        private IGameTimeService _GameTimeService;
        private ISettingsService _SettingsService;
        /// <summary>
        /// InitWaitTimer gives it a one-second interval. Its Elapsed handler disables zone and team
        /// changes and then stops it, so each Start yields a single tick.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Lazy cache for TypeKeys; it is null until that getter first runs.
        /// </summary>
        private Dictionary<int, Key> _TypeKeys;
        private bool _ClockIsInitialized = false;
        /// <summary>
        /// registerCommands creates the commands before anything can call RaiseCanExecuteChanged.
        /// CanChangeZoneAndTeam is then set false, so zone and team commands stay disabled until
        /// HandleClockStatusChanged enables them on a clock update.
        /// </summary>
        public MainVM(IUnityContainer c, IRegionManager rm)
        {
            _RegionManager = rm;

            _PossessionService = c.Resolve<IPossessionService>();
            _FaceOffService = c.Resolve<IFaceOffService>();
            _DialogService = c.Resolve<IFaceOffDialogService>();
            _IntermissonService = c.Resolve<IIntermissionService>();
            _TeamService = c.Resolve<ITeamService>();
            _SettingsService = c.Resolve<ISettingsService>();
            _EventAggregator = c.Resolve<IEventAggregator>();
            _GameTimeService = c.Resolve<IGameTimeService>();
            _GameInformationService = c.Resolve<IGameInformationService>();
            _sendExternalClockUpdateService = c.Resolve<ISendExternalClockUpdateService>();
            _settingsService = c.Resolve<ISettingsService>();
            // Registered under the view type's full name, the same name OnNavigatedTo passes for
            // the GameInfo region, so that request can resolve this prebuilt instance.
            var gameInfoView = new Gui.Common.GameInformation.Views.GameInfoView(c.Resolve<Gui.FaceOff.GameInformation.ViewModels.GameInfoVM>());
            c.RegisterInstance<object>(typeof(GameInfoView).FullName, gameInfoView);

            var leftTeamInfoVM = c.Resolve<Gui.FaceOff.Possession.ViewModels.TeamInfoVM>();
            // The left panel shows the team on the left side and the right panel the other team.
            leftTeamInfoVM.MySide = RENTELIO.Base.Enums.TeamEnums.Side.Left;
            var leftTeamInfoView = new Gui.FaceOff.Possession.Views.TeamInfoView(leftTeamInfoVM);
            // "LeftInfoView" and "RightInfoView" must match the names OnNavigatedTo passes for the
            // TeamInfoLeft and TeamInfoRight regions.
            c.RegisterInstance<object>("LeftInfoView", leftTeamInfoView);
            var rightTeamInfoVM = c.Resolve<Gui.FaceOff.Possession.ViewModels.TeamInfoVM>();
            rightTeamInfoVM.MySide = RENTELIO.Base.Enums.TeamEnums.Side.Right;
            var rightTeamInfoView = new Gui.FaceOff.Possession.Views.TeamInfoView(rightTeamInfoVM);
            c.RegisterInstance<object>("RightInfoView", rightTeamInfoView);

            registerCommands();

            InitWaitTimer();

            InitiateGameClock(c);

            CanChangeZoneAndTeam = false;

            // The external clock sender starts unless broadcasting is disabled, whether or not the
            // internal clock is used.
            if (!_SettingsService.GetSettings().DisableExternalClockBroadcast)
            {
                initiateExternalClock();
            }
        }

        private void initiateExternalClock()
        {
            _sendExternalClockUpdateService.InitiateSender();
        }

        /// <summary>
        /// The first lambda copies the period setup into the clock, initializes it for the current
        /// period and game number, and positions it from the last game event. The second lambda
        /// receives that result, opens the button listener, marks the clock initialized and shows
        /// its region.
        /// </summary>
        private void InitiateGameClock(IUnityContainer container)
        {
            if (!_SettingsService.GetSettings().UseInternalClock)
            {
                return;
            }

            _GameClockService = container.Resolve<IGameClockService>();

            Call(() =>
            {
                // The clock gets the period setup of the opened game first, which is at hand
                // offline too.
                var settings = _IntermissonService.GamePeriodType;
                var setup = new Client.GameClock.Types.Setup.Periods();
                setup.Regular.Count = settings.Periods;
                setup.Regular.Length = settings.PeriodLength;
                setup.OT.Allow = settings.OT.Allow;
                setup.OT.Count = settings.OT.Count;
                setup.OT.Length = settings.OT.Length;
                _GameClockService.Initialize(setup, _IntermissonService.CurrentPeriod.Number, _GameInformationService.GameNumber);

                // Example: a last event in period 2 whose game time parses sets the clock to
                // period 2 at that time. If the time does not parse, the clock goes to period 2 at
                // 0. With no event at all, the clock keeps the state from Initialize.
                var lastGameEvent = _FaceOffService.GetLastEventInGame();
                var lastTime = lastGameEvent?.GameTime.ParseRENTELIOGameTime();

                if (lastGameEvent != null && lastTime != null)
                {
                    _GameClockService.Set(lastGameEvent.Period, lastTime.Value, isClockInit: true);
                }
                else if (lastGameEvent != null)
                {
                    _GameClockService.Set(lastGameEvent.Period, 0, isClockInit: true);
                }

                // The value only signals completion to the second lambda, which does not read it.
                return true;
            },
            res =>
            {
                // A port failure here is reported but does not stop the clock from being marked
                // initialized below.
                tryInitButtonListener();

                ClockIsInitialized = true;
                // The clock panel opens once the clock is initialized.
                showGameClock();
            });
        }

        private void tryInitButtonListener()
        {
            try
            {
                _GameClockService.InitializeBtnListener();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format("Could not open port '{0}'. The message is:\n{1}", _GameClockService.Settings.ButtonPort, ex.Message));
            }
        }

        private void InitWaitTimer()
        {
            // The interval is in milliseconds, so 1000 is one second.
            timer.Interval = 1000;
            timer.Elapsed += new ElapsedEventHandler(t_Elapsed);
        }

        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            CanChangeZoneAndTeam = false;
            RaiseCanExecuteChanged();
            timer.Stop();
        }

        /// <summary>
        /// Read by the zone and team commands' CanExecute. Changing it notifies nothing by itself,
        /// so the code that sets it calls RaiseCanExecuteChanged afterwards.
        /// </summary>
        public bool CanChangeZoneAndTeam { get; set; }
        private void registerCommands()
        {
            // x.Value needs a non-null command argument; a null argument throws
            // InvalidOperationException.
            ChangeZone = new DelegateCommand<Zone?>(x => ValidatePossChanges(x.Value), x => CanChangeZoneAndTeam);
            RegisterFaceOff = new DelegateCommand<bool?>(HandleRegisterFaceOff, x => CanRegFaceOff());
            // Without possession, ChangeTeam and RegisterIcing stay null. That is why
            // RaiseCanExecuteChanged checks them and why the static Commands can receive null for
            // them.
            if (_FaceOffService.UsePossession)
            {
                ChangeTeam = new DelegateCommand<HomeGuest?>(x => ValidatePossChanges(x.Value), x => CanChangeZoneAndTeam);
                RegisterIcing = new DelegateCommand<bool?>(HandleRegisterIcing, x => CanRegIcing());
            }

            // The menu and the views reach these through the static Commands.
            Commands.ChangeZone = ChangeZone;
            Commands.ChangeTeam = ChangeTeam;
            Commands.RegisterFaceOff = RegisterFaceOff;
            Commands.RegisterIcing = RegisterIcing;

            this.RaiseCanExecuteChanged();
        }

        public IList<ZoneEntryType> ZoneEntryTypes
        {
            get
            {
                return _FaceOffService.AvailableZoneEntryTypes;
            }
        }

        /// <summary>
        /// Maps each zone entry type Id to the digit key of the same name: Id 3 gives Key.D3. Ids
        /// with no such key, such as 12 ("D12"), are skipped. The map is built once, so later
        /// changes to ZoneEntryTypes are not reflected, and two types sharing an Id would make Add
        /// throw.
        /// </summary>
        public Dictionary<int, Key> TypeKeys
        {
            get
            {
                if (_TypeKeys == null)
                {
                    _TypeKeys = new Dictionary<int, Key>();
                    foreach (var z in ZoneEntryTypes)
                    {
                        Key t;
                        if (!Enum.TryParse<Key>($"D{z.Id}", out t))
                            continue;
                        _TypeKeys.Add(z.Id, t);
                    }
                }
                return _TypeKeys;
            }
        }

        /// <summary>
        /// registerCommands creates ChangeZone and RegisterFaceOff in both modes, so only the
        /// possession-only commands need null checks.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            ChangeZone.RaiseCanExecuteChanged();
            if (ChangeTeam != null)
            {
                ChangeTeam.RaiseCanExecuteChanged();
            }
            if (RegisterIcing != null)
            {
                RegisterIcing.RaiseCanExecuteChanged();
            }
            RegisterFaceOff.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Runs on every ClockUpdateEvent subscribed in OnNavigatedTo. It ends with zone and team
        /// changes enabled and has every command re-query CanExecute.
        /// </summary>
        private void HandleClockStatusChanged()
        {
            if (_GameTimeService.IsRunning)
            {
                CanChangeZoneAndTeam = true;
            }
            else
            {
                if (_GameTimeService.IsPeriodEnded)
                {
                    CanChangeZoneAndTeam = false;
                }
            }

            CanChangeZoneAndTeam = true;

            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Pending face-off that HandleChangeZone prepares when possession is off.
        /// HandleRegisterFaceOff hands it to the dialog, or a new one if none was prepared.
        /// </summary>
        public FaceOffEvent NewFaceOff { get; set; }

        /// <summary>
        /// An argument of true skips both period checks below, while false or null goes through
        /// them. The argument is forwarded to the dialog only when it has a value.
        /// </summary>
        private void HandleRegisterFaceOff(bool? x)
        {
            // Example: current period 2 while the clock shows period 1 stops registration with a
            // translated message. With no game clock this check is skipped.
            if (x != true && _IntermissonService.CurrentPeriod.Number !=
                _GameTimeService.CurrentPeriod && _GameTimeService.GameClockExists)
            {
                var strmessage = Translator.
                    Translate(
                        "Period differs, you might have forgot to change gameclock period?",
                        _IntermissonService.CurrentPeriod.Number);
                MessageBoxService.ShowException(
                    new MessageException(strmessage));
                return;
            }

            // For an ended period the user must answer Yes to go on; No or Cancel returns without
            // a dialog.
            if (x != true && _IntermissonService.CurrentPeriod.Status == PeriodStatus.Ended)
            {
                var strmessage = Translator.
                    Translate(
                        "The current period is {0}, and it is ended. Really register a new Face-Off?",
                        _IntermissonService.CurrentPeriod.Number);
                var res = MessageBoxService.Confirm(strmessage);
                if (res != YesNoCancelResult.Yes)
                    return;
            }

            if (x.HasValue)
            {
                _DialogService.ShowFaceOffDialog(NewFaceOff ?? new FaceOffEvent(), x.Value);
            }
            else
            {
                _DialogService.ShowFaceOffDialog(NewFaceOff ?? new FaceOffEvent());
            }
        }

        private void HandleRegisterIcing(bool? x)
        {
            // Checked again because calling Execute on a DelegateCommand does not consult its
            // CanExecute first.
            if (!this.CanRegIcing())
                return;

            var newIcing = new IcingEvent();
            newIcing.Period = this._IntermissonService.CurrentPeriod;
            if(x.HasValue)
            {
                _DialogService.ShowIcingDialog(newIcing, x.Value);
            }
            else
            {
                _DialogService.ShowIcingDialog(newIcing);
            }
        }

        /// <summary>
        /// Blocks a new face-off only while the clock runs and the current period already has
        /// events. A running clock in a period with no events still allows one, as does a stopped
        /// clock in any period.
        /// </summary>
        public bool CanRegFaceOff()
        {
            if (_GameTimeService.IsRunning && this._IntermissonService.PeriodHasEvents(_IntermissonService.CurrentPeriod.Number))
                return false;
            return true;
        }

        /// <summary>
        /// Icing needs possession mode and a stopped clock in a started, not ended period. It also
        /// needs a known current team, at least one face-off in the period, and a current zone that
        /// is neither None nor the zone GetOppositeZoneOfTeam returns for the other team.
        /// </summary>
        public bool CanRegIcing()
        {
            if (!_FaceOffService.UsePossession)
                return false;
            // Put plainly, this rejects when the clock runs, the period has ended, or the period
            // has not started.
            if (!(!_GameTimeService.IsRunning && _IntermissonService.CurrentPeriod.Status != PeriodStatus.Ended) || _IntermissonService.CurrentPeriod.Status == PeriodStatus.NotStarted)
                return false;
            var team = _PossessionService.GetCurrentTeam();
            if(!team.HasValue)
            {
                return false;
            }
            if (!_FaceOffService.PeriodHasFaceOffs(_IntermissonService.CurrentPeriod.Number))
                return false;
            // The team is flipped before the lookup: with Home in possession, the query is made
            // for Guest in the current period.
            var oppositeOne = _TeamService.GetOppositeZoneOfTeam(team == HomeGuest.Home ? HomeGuest.Guest : HomeGuest.Home, _IntermissonService.CurrentPeriod.Number);
            var zone = _PossessionService.GetCurrentZone();
            if (zone == Zone.None)
                return false;
            if (zone == oppositeOne)
                return false;
            return true;
        }

        /// <summary>
        /// Both commands pass their enum boxed. Anything that is not a Zone is cast to HomeGuest.
        /// </summary>
        private void ValidatePossChanges(Enum e)
        {
            if (e is Zone)
            {
                HandleChangeZone((Zone)(object)e);
            }
            else
            {
                HandleChangeTeam((HomeGuest?)(object)e);
            }
        }

        /// <summary>
        /// Throws rather than returning, so the Call wrappers in the change handlers send the
        /// message to their error lambdas.
        /// </summary>
        private void validatePeriodStatus()
        {
            if (_IntermissonService.CurrentPeriod.Status == PeriodStatus.NotStarted)
            {
                throw new MessageException("Period is Not Started");
            }

            if (_IntermissonService.CurrentPeriod.Status == PeriodStatus.Ended)
            {
                throw new MessageException("Period is Ended");
            }
        }

        /// <summary>
        /// In possession mode, a move to the current zone is ignored. The possession branch
        /// validates the period, accepts only neighbouring zones, and publishes a zone entry when
        /// the new zone is the possessing team's offensive zone. Without possession, it prepares
        /// NewFaceOff for the chosen zone.
        /// </summary>
        private void HandleChangeZone(Zone z)
        {
            var currzone = _PossessionService.GetCurrentZone();
            if (_FaceOffService.UsePossession && z == currzone)
                return;

            if (this.UsePossession)
            {
                this.Call(() =>
                {
                    validatePeriodStatus();

                    bool neighbours = _PossessionService.ZonesAreNeighbours(currzone, z);
                    // A zone that is not a neighbour yields a null result, so no zone is set and
                    // no event is fired.
                    if (!neighbours)
                        return null;

                    // Evaluated before SetCurrentZone, using the team and period as they stand.
                    var team = PromptZoneEntry(z); 
                    var offensiveZone = _PossessionService.SetCurrentZone(z);
                    RegisterIcing.RaiseCanExecuteChanged();
                    // Example: Home has the puck, zone entries are on and z is Home's offensive
                    // zone, which gives (z, Home, game time). Any other case gives null, and the
                    // result lambda publishes nothing.
                    return (team.HasValue)
                    ? (new Tuple<Zone, HomeGuest, Int32?>(z, team.Value, offensiveZone.GameTime)) 
                    : (Tuple<Zone, HomeGuest, Int32?>)null;
                }, res =>
                {
                    if (res != null)
                    {
                        // A missing game time from SetCurrentZone is sent as 0.
                        FireEvent(_EventAggregator, new RegisterZoneEntryEvent()
                        {
                            Team = res.Item2,
                            Zone = res.Item1,
                            TimeInPeriod = res.Item3 ?? 0
                        });
                    }
                },
                ex =>
                {
                    // Listeners still receive a zone change notification, carrying no zone, before
                    // the error is handled.
                    _EventAggregator.FireEvent(new ZoneChangedEvent());
                    this.HandleException(ex);
                });
            }
            else
            {
                NewFaceOff = new FaceOffEvent();
                // SingleOrDefault throws if more than one available zone has this enum value.
                NewFaceOff.Zone = _FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == z).Construct();

                // This branch publishes the chosen zone directly and does not touch the possession
                // service.
                _EventAggregator.GetEvent<ZoneChangedEvent>().Publish(new ZoneChangedEvent() {
                    NewZone = z
                });
            }
        }

        /// <summary>
        /// Returns the current team only when zone entries are enabled, the period and team are
        /// known, and newZone is that team's offensive zone for the period. Every other case
        /// returns null, meaning no zone entry.
        /// </summary>
        private HomeGuest? PromptZoneEntry(Zone newZone)
        {
            if (!_FaceOffService.UseZoneEntries)
                return null;

            var team = _PossessionService.GetCurrentTeam();
            var per = _IntermissonService.CurrentPeriod?.Number;
            if (!per.HasValue || !team.HasValue)
                return null;
            Zone offensiveZone = _PossessionService.GetOffensiveZone(team.Value, per.Value);
            var snapshot = (offensiveZone != newZone) ? null : (HomeGuest?)team.Value;
            return snapshot;
        }

        /// <summary>
        /// st.Value throws for a null argument. Choosing the team that already has possession does
        /// nothing.
        /// </summary>
        private void HandleChangeTeam(HomeGuest? st)
        {
            var oldSide = _PossessionService.GetCurrentTeam();
            if (oldSide == st.Value)
                return;

            this.Call(() =>
            {
                validatePeriodStatus();

                // A null period and time take the current period and the clock's time.
                _PossessionService.SetCurrentTeam(st, null);
                RegisterIcing.RaiseCanExecuteChanged();
                return true;
            },
            res =>
            {

            },
            ex =>
            {
                // On failure, listeners receive an empty TeamChangedEvent before the error is
                // shown.
                _EventAggregator.FireEvent(new TeamChangedEvent());
                this.HandleException(ex);
            });
        }

        public DelegateCommand<Zone?> ChangeZone { get; set; }
        public DelegateCommand<HomeGuest?> ChangeTeam { get; set; }
        public DelegateCommand<bool?> RegisterFaceOff { get; set; }
        public DelegateCommand<bool?> RegisterIcing { get; set; }

        public string TestText { get { return Translator.Translate("Welcome to RENTELIO Selderex FaceOff"); } }

        public string GameClock_Header { get { return Translator.Translate("GameClock"); } }

        public bool ClockIsInitialized
        {
            get { return _ClockIsInitialized; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (value != _ClockIsInitialized)
                {
                    _ClockIsInitialized = value;
                    RaisePropertyChanged(() => ClockIsInitialized);
                }
            }
        }

        /// <summary>
        /// Reads the same face-off service flag that registerCommands used to decide which commands
        /// to create.
        /// </summary>
        public bool UsePossession
        {
            get { return _FaceOffService.UsePossession; }
        }

        public bool UseGameclock
        {
            get
            {
                return _SettingsService.GetSettings().UseInternalClock;
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for any navigation request to its view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Every clock update re-runs HandleClockStatusChanged.
            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(x => HandleClockStatusChanged());

            // Only the face-off command is refreshed on game information changes.
            this.EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => this.RegisterFaceOff.RaiseCanExecuteChanged());

            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.GameInfo, typeof(RENTELIO.Selderex.Gui.Common.GameInformation.Views.GameInfoView).FullName);
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.Menu, typeof(RENTELIO.Selderex.Gui.FaceOff.Main.Views.MenuView).FullName);
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNames.RegistredFaceOffs, typeof(RENTELIO.Selderex.Gui.FaceOff.Registred.Views.RegistredFaceOffsView).FullName);
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.MainContent, typeof(RENTELIO.Selderex.Gui.FaceOff.Rink.Views.RinkView).FullName);
            if (UsePossession)
            {
                // Team buttons appear only in possession mode, the only mode in which ChangeTeam
                // exists.
                _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.TeamButtons, typeof(RENTELIO.Selderex.Gui.FaceOff.Possession.Views.SelectTeamView).FullName);
            }
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.ZoneButtons, typeof(RENTELIO.Selderex.Gui.FaceOff.Possession.Views.SelectZoneView).FullName);

            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.TeamInfoLeft, "LeftInfoView");
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.TeamInfoRight, "RightInfoView");
            // The clock region is filled only under the same setting that makes InitiateGameClock
            // resolve the clock service, and only once InitiateGameClock has initialized it.
            if(this._SettingsService.GetSettings().UseInternalClock && ClockIsInitialized)
            {
                showGameClock();
            }
        }

        /// <summary>
        /// Called from the clock startup result and from OnNavigatedTo, so the clock appears
        /// whether initialization finishes before or after navigation.
        /// </summary>
        private void showGameClock()
        {
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.FaceOff.Constants.RegionNamesMain.GameClockRegion, typeof(RENTELIO.Selderex.Gui.GameClock.Main.MainView).FullName);
        }
    }
}
