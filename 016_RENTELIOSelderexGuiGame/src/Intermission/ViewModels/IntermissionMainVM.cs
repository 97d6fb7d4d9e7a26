/*
 * Backs the intermission statistics screen, where users edit period statistics, goalkeeper
 * statistics and best players between periods. bind pulls the statistics object from the
 * intermission statistics service. The IntermissionStatistics setter moves PropertyChanged
 * handlers from the old object graph to the new one, and those handlers set ContentChanged
 * whenever a nested value is edited. Saving validates first, asks about warnings, stores the
 * object, may offer to advance to the next period and then rebinds. Navigation hooks bind and
 * subscribe to game and shot-client events on arrival, drop those subscriptions on leaving, and
 * use ContentChanged to ask about unsaved edits before the view is left.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Utility;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Gui.Game.Intermission.Views;
using RENTELIO.Types.Enums;
using RENTELIO.Selderex.Gui.Common.Reports;
using Unity;
using RENTELIO.Selderex.Gui.Game.Constants;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    /// <summary>
    /// Implements the Prism region interfaces so the region manager can ask it to confirm leaving
    /// and can notify it on arrival and departure; these hooks and the commands share the current
    /// statistics object and the ContentChanged flag.
    /// </summary>
    public class IntermissionMainVM : ViewModelBase, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region Member Variables

        private IUnityContainer _Container;
        private IEventAggregator _EventAggregator;
        private IRegionManager _RegionManager;

        private IGameEventService _GameEventService;
        private IGameInformationService _GameInformationService;
        private IIntermissionStatisticsService _IntermissionStatisticsService;
        private IIntermissionService _IntermissionService;
        private IGameStatusService _GameStatusService;
        private ILoginContext _LoginContext;

        /// <summary>
        /// Home and guest team services used by setPlayer to resolve a best player's jersey number
        /// to an assigned player of that team.
        /// </summary>
        private ITeamService _TeamServiceHome;
        private ITeamService _TeamServiceGuest;

        /// <summary>
        /// Tokens returned by subscribe(), held so unsubscribe() can detach exactly those handlers
        /// when the view is navigated away from.
        /// </summary>
        private SubscriptionToken _GameInformationEventToken;
        private SubscriptionToken _ConnectedClientST;

        /// <summary>
        /// Dirty flag, true once an edit is detected; while it is false, saveResult skips saving
        /// and ConfirmNavigationRequest skips its prompt.
        /// </summary>
        private bool _ContentChanged;
        /// <summary>
        /// Pixels removed from GKStatisticsWidth for each goalkeeper column that is hidden.
        /// </summary>
        private const int ColumnWidth = 110;
        #endregion

        #region Constructor
        public IntermissionMainVM(IUnityContainer container, IIntermissionStatisticsService iss,
            IGameStatusService gss, ILoginContext lc
            )
        {
            _Container = container;
            _EventAggregator = container.Resolve<IEventAggregator>();
            _RegionManager = container.Resolve<IRegionManager>();
            _GameEventService = container.Resolve<IGameEventService>();
            _GameInformationService = container.Resolve<IGameInformationService>();
            _GameStatusService = gss;
            _IntermissionService = container.Resolve<IIntermissionService>();
            _IntermissionStatisticsService = iss;
            _LoginContext = lc;
            _TeamServiceHome = container.Resolve<IHomeTeamService>();
            _TeamServiceGuest = container.Resolve<IGuestTeamService>();

            // The statistics are loaded through the setter so change handlers are attached before
            // any view binds.
            IntermissionStatistics = _IntermissionStatisticsService.IntermissionStatistics;

            // Every change notification on this view model is routed here; updateContentChanged
            // ignores all but the empty-name case.
            this.PropertyChanged += (s, e) =>
            {
                updateContentChanged(e.PropertyName);
            };

            EditNotesCommand = new DelegateCommand(editNotes);
            ShotsFOCommand = new DelegateCommand(ShowShotsandFO);
            GameSheetCommand = new DelegateCommand(GetGameSheet);
            GameReportCommand = new DelegateCommand(GetGameReport);
            GetShotsCommand = new DelegateCommand<int?>(performGetShotsCommand);
            // Save is registered through the base class rather than assigned to a property here.
            CreateSaveCommand(Save);
            UndoCommand = new DelegateCommand(undo);
        }

        /// <summary>
        /// Returning false tells the Prism region not to keep this view alive once navigation moves
        /// elsewhere.
        /// </summary>
        public override bool KeepAlive
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Command properties

        public DelegateCommand EditNotesCommand { get; private set; }
        public DelegateCommand ShotsFOCommand { get; private set; }
        public DelegateCommand GameSheetCommand { get; private set; }
        public DelegateCommand GameReportCommand { get; private set; }
        public DelegateCommand<int?> GetShotsCommand { get; private set; }
        public DelegateCommand UndoCommand { get; private set; }

        #endregion

        #region Properties - Bindable

        public string PeriodNumber_Label { get { return Translator.Translate("P."); } }
        public string PeriodType_Label { get { return Translator.Translate("Type"); } }
        public string PeriodStatus_Label { get { return Translator.Translate("Status"); } }

        public string SOG_Label { get { return Translator.Translate("SOG"); } }
        public string GA_Label { get { return Translator.Translate("GA"); } }
        public string ENG_Label { get { return Translator.Translate("ENG"); } }
        public string ENG_ToolTip { get { return Translator.Translate("Empty Net Goals"); } }

        public string Notes_Label { get { return Translator.Translate("Notes..."); } }
        public string ShotsFO_Label { get { return Translator.Translate("Shots & FO...."); } }
        public string Spectators_Label { get { return Translator.Translate("Spectators"); } }

        public string GetFromShots_Label { get { return Translator.Translate(""); } }
        public string GetShots_ToolTip { get { return Translator.Translate("Get period data from Shots Clients"); } }

        public string HomeTeam
        {
            get
            {
                // The service is resolved on each read, so the name reflects whatever team the
                // home team service holds at that moment.
                var homeTeamService = _Container.Resolve<IHomeTeamService>();
                return homeTeamService.Team.Name;
            }
        }

        public string GuestTeam
        {
            get
            {
                var guestTeamService = _Container.Resolve<IGuestTeamService>();
                return guestTeamService.Team.Name;
            }
        }

        protected override bool HandleExceptionWithMessageBox
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Detaches the two event-aggregator handlers added by subscribe(); OnNavigatedFrom calls
        /// it so a departed view model stops rebinding on game changes.
        /// </summary>
        private void unsubscribe()
        {
            _EventAggregator.GetEvent<GameInformationChangedEvent>()
                .Unsubscribe(_GameInformationEventToken);
            _EventAggregator.GetEvent<InfoClientEventConnectedClients>()
                .Unsubscribe(_ConnectedClientST);
        }

        private void subscribe()
        {
            // Game information changes trigger a full rebind, marshalled to the UI thread because
            // bind updates bound properties; the connected-clients handler is given no thread
            // option.
            _GameInformationEventToken = _EventAggregator.GetEvent<GameInformationChangedEvent>()
                .Subscribe(x => { bind(); }, ThreadOption.UIThread);
            _ConnectedClientST = _EventAggregator.GetEvent<InfoClientEventConnectedClients>()
                    .Subscribe(x => { updateClientsConnected(); });
        }

        private void updateContentChanged(string propertyname)
        {
            // Only a notification with an empty property name marks the content as changed; by the
            // INotifyPropertyChanged convention an empty name means all properties changed. Named
            // notifications, including ContentChanged's own, are ignored, so setting the flag
            // cannot loop back here.
            if (propertyname != string.Empty)
            {
                return;
            }
            ContentChanged = true;
        }

        /// <summary>
        /// Shared handler that subscribe(IntermissionDTO) attaches to the statistics object, its
        /// period statistics and its goalkeeper entries; any property edit in that graph marks the
        /// view dirty.
        /// </summary>
        private void intermissionstats_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ContentChanged = true;
        }

        private void updateClientsConnected()
        {
            // The Get Shots action becomes relevant when at least one shot client, home or guest,
            // is connected.
            ShotClientConnected = _IntermissionStatisticsService.ShotsHomeConnected || _IntermissionStatisticsService.ShotsGuestConnected;
        }

        private void updateContentEnabled()
        {
            // Editing is allowed only if the logged-in user may edit at the current game status;
            // this is re-evaluated on every bind.
            ContentEnabled = _LoginContext.User.CanEdit(_GameStatusService.CurrentGameStatus);
        }

        private void bind()
        {
            // Permission is refreshed before the statistics are fetched, so it follows status
            // changes announced by GameInformationChangedEvent.
            updateContentEnabled();
            Call(() =>
            {
                ErrorText = string.Empty;
                return _IntermissionStatisticsService.IntermissionStatistics;
            },
            stats =>
            {
                // Assigning through the setter swaps the change handlers to the fetched object;
                // the setter does not raise GuestEGVisible, so both visibility flags are raised
                // here.
                IntermissionStatistics = stats;
                RaisePropertyChanged(() => HomeEGVisible);
                RaisePropertyChanged(() => GuestEGVisible);
                // Have to reset ContentChanged to false so to trigger a set with value
                // of true because a statistics object can change the value of this property
                ContentChanged = false;
            });
        }

        private void editNotes()
        {
            _RegionManager.RequestNavigate(MainMenuRegionNames.MainContent, "EditNotesView");
        }

        private void ShowShotsandFO()
        {
            _RegionManager.RequestNavigate(MainMenuRegionNames.MainContent, typeof(ShotsFOMainView).FullName);
        }

        private void GetGameReport()
        {
            RENTELIO.Selderex.Gui.Common.Reports.CreateReportExtensions.CreateReport(ReportEnums.Game.GameReport, _Container);
        }

        private void GetGameSheet()
        {
            RENTELIO.Selderex.Gui.Common.Reports.CreateReportExtensions.CreateReport(ReportEnums.Game.GameSheet, _Container);
        }

        #endregion

        #region Properties
        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                if (_ContentChanged == value)
                {
                    return;
                }
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }
        public int GKStatisticsColumnWidth
        {
            get
            {
                // Six pixels narrower than the table width; for example, 945 gives 939.
                return GKStatisticsWidth - 6;
            }
        }

        public int GKStatisticsWidth
        {
            get
            {
                // The base width includes both extra goalkeeper columns, and each hidden column
                // subtracts ColumnWidth; one hidden column gives 835 and two give 725.
                var width = 945;

                if (!HomeEGVisible)
                {
                    width -= ColumnWidth;
                }
                if (!GuestEGVisible)
                {
                    width -= ColumnWidth;
                }

                return width;
            }
        }

        public bool HomeEGVisible
        {
            get
            {
                if (IntermissionStatistics != null && IntermissionStatistics.GKPeriodStatistics != null)
                {
                    // True when any period lists at least three home goalkeeper entries with a
                    // PlayerId. For example, two assigned goalkeepers in every period keep the
                    // column hidden, and a third in any one period shows it.
                    var firstEG = IntermissionStatistics.GKPeriodStatistics.Any(x => x.HomeGKStats.Count(y => y.PlayerId.HasValue) >= 3);
                    return firstEG;
                }
                return false;
            }
        }

        public bool GuestEGVisible
        {
            get
            {
                if (IntermissionStatistics != null && IntermissionStatistics.GKPeriodStatistics != null)
                {
                    // Applies the HomeEGVisible rule to the guest goalkeeper entries.
                    var firstEG = IntermissionStatistics.GKPeriodStatistics.Any(x => x.GuestGKStats.Count(y => y.PlayerId.HasValue) >= 3);
                    return firstEG;
                }
                return false;
            }
        }

        private void subscribe(IntermissionDTO intermissiondto)
        {
            // Goalkeeper handlers are attached only when goalkeeper period statistics exist.
            // Handlers on period statistics and best players are attached regardless.
            if (intermissiondto == null)
            {
                return;
            }
            if (intermissiondto.GKPeriodStatistics != null)
            {
                IntermissionStatistics.GKPeriodStatistics.ForEach(x =>
                    x.HomeGKStats.ForEach(y => y.PropertyChanged += intermissionstats_PropertyChanged));

                IntermissionStatistics.GKPeriodStatistics.ForEach(x =>
                    x.GuestGKStats.ForEach(y => y.PropertyChanged += intermissionstats_PropertyChanged));
            }

            // Unlike the goalkeeper list, PeriodStatistics and BestPlayers are dereferenced
            // without null checks, so a non-null statistics object must supply both.
            IntermissionStatistics.PeriodStatistics.ForEach(x =>
                x.PropertyChanged += intermissionstats_PropertyChanged);

            // Listen to changes in the player properties for the BestPlayerSingleDTO
            if (IntermissionStatistics.BestPlayers.Type == GameEnums.BestPlayerType.Single)
            {
                // In the Single case BestPlayers is expected to be a BestPlayerSingleDTO; the home
                // and guest best-player objects report to the same handler, which tells them apart
                // by the sender.
                var bpdto = IntermissionStatistics.BestPlayers as BestPlayerSingleDTO;
                bpdto.BestPlayerHome.PropertyChanged += bestPlayers_PropertyChanged;
                bpdto.BestPlayerGuest.PropertyChanged += bestPlayers_PropertyChanged;
            }

            // Edits to top-level fields of the statistics object also mark the view dirty.
            IntermissionStatistics.PropertyChanged += intermissionstats_PropertyChanged;
        }

        /// <summary>
        /// Removes the shared handler from the statistics object, its period statistics and its
        /// goalkeeper entries; it reads IntermissionStatistics to find them, so it must run before
        /// the field is replaced.
        /// </summary>
        private void unsubscribe(IntermissionDTO intermissiondto)
        {
            if (intermissiondto == null)
            {
                return;
            }
            if (intermissiondto.GKPeriodStatistics != null)
            {
                IntermissionStatistics.GKPeriodStatistics.ForEach(x =>
                    x.HomeGKStats.ForEach(y => y.PropertyChanged -= intermissionstats_PropertyChanged));

                IntermissionStatistics.GKPeriodStatistics.ForEach(x =>
                    x.GuestGKStats.ForEach(y => y.PropertyChanged -= intermissionstats_PropertyChanged));
            }

            IntermissionStatistics.PeriodStatistics.ForEach(x =>
                x.PropertyChanged -= intermissionstats_PropertyChanged);

            IntermissionStatistics.PropertyChanged -= intermissionstats_PropertyChanged;
        }

        private void performGetShotsCommand(int? periodno)
        {
            // The command parameter is the period number; a null parameter does nothing.
            if (!periodno.HasValue)
            {
                return;
            }
            Call
            (
                () =>
                {
                    // Each check throws a MessageException inside the work delegate, so no
                    // shot-client data is fetched for a period that is not Ended or is a GWS
                    // period.
                    var pl = _IntermissionService.GetPeriodByNumber(periodno.Value, false, true);
                    if (pl.Status != PeriodStatus.Ended)
                    {
                        throw new MessageException("Period {0} must have status 'Ended' to get SOG from shot clients", periodno.Value);
                    }
                    if (pl.Type == PeriodType.GWS)
                    {
                        throw new MessageException("Period {0} is GWS, SOG will be set automatically", periodno.Value);
                    }
                    return _IntermissionStatisticsService.GetShotClientGKStats(IntermissionStatistics, periodno.Value);
                },
                stats =>
                {
                    // A result with errors can still carry data, and the user decides whether to
                    // apply it.
                    if (stats.HasError)
                    {
                        if (MessageBoxService.Confirm(stats, "Errors occured during communication with shots clients. Continue anyways?") != YesNoCancelResult.Yes)
                        {
                            return;
                        }
                    }
                    IntermissionStatistics = stats.Value;
                    // This is raised explicitly so bindings refresh even if the returned value is
                    // the same instance and the setter returned early; the view is then dirty
                    // because the new shot data is unsaved.
                    RaisePropertyChanged(() => IntermissionStatistics);
                    ContentChanged = true;
                }
            );
        }

        private IntermissionDTO _IntermissionStatistics;
        public IntermissionDTO IntermissionStatistics
        {
            get
            { return _IntermissionStatistics; }
            set
            {
                // The comparison is by reference, so reassigning the same instance does nothing
                // and handlers are not attached twice.
                if (_IntermissionStatistics == value)
                {
                    return;
                }
                // Handlers come off the old object before the field changes and go onto the new
                // one after it, so edits to a replaced object no longer mark this view dirty.
                unsubscribe(IntermissionStatistics);
                _IntermissionStatistics = value;
                subscribe(IntermissionStatistics);
                RaisePropertyChanged(() => HomeEGVisible);
                RaisePropertyChanged(() => GKStatisticsWidth);
                RaisePropertyChanged(() => GKStatisticsColumnWidth);
                RaisePropertyChanged(() => IntermissionStatistics);
            }
        }

        private void bestPlayers_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property names come from the home best-player object's members and are compared
            // with whichever best-player object sent the event; when the type is not Single, both
            // names stay empty.
            var playerNumberproperty = string.Empty;
            var playerproperty = string.Empty;
            if (IntermissionStatistics.BestPlayers.Type == GameEnums.BestPlayerType.Single)
            {
                playerNumberproperty
                    = PropertySupport.ExtractPropertyName(() => ((IntermissionStatistics.BestPlayers as BestPlayerSingleDTO).BestPlayerHome.JerseyNumber));
                playerproperty
                    = PropertySupport.ExtractPropertyName(() => ((IntermissionStatistics.BestPlayers as BestPlayerSingleDTO).BestPlayerHome.Player));
            }
            // A jersey change starts a lookup whose result is written to Player, and that Player
            // change returns here and sets ContentChanged; for example, typing 17 resolves the
            // player wearing 17 and marks the view dirty.
            if (e.PropertyName == playerNumberproperty)
            {
                setPlayer(sender as BestPlayerDTO);
            }
            else if (e.PropertyName == playerproperty)
            {
                ContentChanged = true;
            }
        }

        private void setPlayer(BestPlayerDTO plrDTO)
        {
            if (plrDTO == null)
            {
                return;
            }
            Call
            (
                () =>
                {
                    // An empty jersey number yields null, which the result handler writes to
                    // Player, clearing the selection.
                    if (string.IsNullOrEmpty(plrDTO.JerseyNumber))
                    {
                        return null;
                    }
                    ErrorText = string.Empty;
                    // The team service is chosen by the DTO's IsHomeTeam flag; a non-numeric
                    // jersey makes Convert.ToInt32 throw a FormatException.
                    return plrDTO.IsHomeTeam
                        ? _TeamServiceHome.GetAssignedPlayerByJersey(Convert.ToInt32(plrDTO.JerseyNumber))
                        : _TeamServiceGuest.GetAssignedPlayerByJersey(Convert.ToInt32(plrDTO.JerseyNumber));
                },
                plr =>
                {
                    plrDTO.Player = plr;
                },
                ex =>
                {
                    // On failure Player is cleared, so a player from an earlier lookup does not
                    // stay next to a jersey that failed to resolve.
                    plrDTO.Player = null;
                    HandleException(ex);
                }
            );
        }

        /// <summary>
        /// Passing null means no navigation is waiting for the outcome.
        /// </summary>
        private void Save()
        {
            // This is the command (button)
            saveResult(null);
        }

        /// <summary>
        /// Errors are shown and block saving, and a clean result saves directly; a result with
        /// messages but no errors treats them as warnings and saves only if the user answers Yes.
        /// </summary>
        private bool checkShouldSave(ExecutionResult er)
        {
            if (er.HasError)
            {
                MessageBoxService.ShowResult(er);
                return false;
            }
            if (!er.HasMessages)
            {
                return true;
            }
            return MessageBoxService.Confirm(er, "Warnings exists, save anyway?") == YesNoCancelResult.Yes;
        }

        // This is also invoked when navigating from the view
        // and called with a continuationcallback to be able to prevent the
        // user from leaving unsaved work
        private void saveResult(Action<bool> continuationCallback)
        {
            // With nothing to save, the continuation is told at once to proceed.
            if (!ContentChanged)
            {
                setCallBack(continuationCallback, true);
                return;
            }
            Call
            (
                () =>
                {
                    // Validation runs before any save, and checkShouldSave uses its result to
                    // decide whether performSave runs or the continuation is told false.
                    return _IntermissionStatisticsService.ValidateSave(IntermissionStatistics);
                },
                result =>
                {
                    if (checkShouldSave(result))
                    {
                        performSave(continuationCallback);
                        return;
                    }
                    setCallBack(continuationCallback, false);
                }
            );
        }

        private void performSave(Action<bool> continuationCallback)
        {
            Call
            (
                () =>
                {
                    _IntermissionStatisticsService.Save(IntermissionStatistics);
                    return true;
                },
                done =>
                {
                    // The flag is cleared before the next-period prompt and the rebind, so the
                    // view is clean even if the user declines to advance.
                    ContentChanged = false;

                    // Advancing is offered only when the current period has ended, the game is in
                    // progress and setting the next period validates without errors; for example,
                    // after saving period 2 the prompt asks about period 3.
                    if (_IntermissionService.CurrentPeriod.Status == PeriodStatus.Ended
                         && _GameStatusService.CurrentGameStatus == GameStatus.InProgress
                         && !_IntermissionService.ValidateSetNextPeriod().HasError)
                    {
                        var msg = Translator.Translate("Statistics saved for period {0}.\nDo you want to change to period {1}?",
                            _IntermissionService.CurrentPeriod.Number, _IntermissionService.CurrentPeriod.Number + 1);
                        if (MessageBoxService.Confirm(msg) == YesNoCancelResult.Yes)
                        {
                            _IntermissionService.SetNextPeriod(true);
                        }
                    }

                    // The continuation hears of success before the rebind runs; bind also resets
                    // ContentChanged.
                    setCallBack(continuationCallback, true);
                    // Here we will rebind the object to the viewmode
                    // and turn off the undochanges
                    bind();
                },
                ex =>
                {
                    // A failed save reports false, so any pending navigation is cancelled and the
                    // edits stay on screen.
                    setCallBack(continuationCallback, false);
                    HandleException(ex);
                }
            );
        }

        private void undo()
        {
            // Undo keeps no per-change history: after confirmation it rebinds to the statistics
            // held by the service and resets ContentChanged.
            if (MessageBoxService.Confirm("Really undo all changes?") != YesNoCancelResult.Yes)
            {
                return;
            }
            bind();
        }

        private bool _ShotClientConnected;

        public bool ShotClientConnected
        {
            get
            {
                return _ShotClientConnected;
            }
            set
            {
                if (_ShotClientConnected == value)
                {
                    return;
                }
                _ShotClientConnected = value;
                RaisePropertyChanged(() => ShotClientConnected);
            }
        }

        /// <summary>
        /// Tolerates null so one save path serves both the button, which passes null, and
        /// navigation confirmation, which passes Prism's continuation.
        /// </summary>
        private static void setCallBack(Action<bool> continuationCallback, bool value)
        {
            if (continuationCallback != null)
            {
                continuationCallback(value);
            }
        }


        #endregion

        #region Region member and confirm navigation handlers
        // Ask user if he wish to leave without saving if true then call continuationCallback
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ContentChanged)
            {
                // Yes saves and lets the save outcome decide whether navigation continues, and No
                // leaves without saving; any other answer keeps the user on the view.
                var confirmresult = MessageBoxService.Confirm("Do you wish to save the changes?", true);
                if (confirmresult == YesNoCancelResult.Yes)
                {
                    saveResult(continuationCallback);
                    return;
                }
                else if (confirmresult == YesNoCancelResult.No)
                {
                    continuationCallback(true);
                }
                else
                {
                    continuationCallback(false);
                }
            }
            else
            {
                continuationCallback(true);
            }
        }

        // Is the viewmodel to be the target for a specific navigation request,used when there are more than one
        // instance of this viewmodel registered in the contaner. Contract method
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returns true for every request, so Prism may reuse an existing instance for any
            // navigation to this view.
            return true;
        }

        // Contract method
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Only the event-aggregator subscriptions are dropped here; the handlers on the
            // statistics object remain until it is replaced.
            unsubscribe();
        }

        // Contract method
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Statistics and permissions load first; the subscriptions and the shot-client flag
            // are then refreshed so the Get Shots action reflects clients that connected while the
            // view was away.
            bind();
            subscribe();
            updateClientsConnected();

            var period = _IntermissionService.CurrentPeriod;
            // A period still InProgress that already has events and is not a GWS period triggers a
            // prompt; answering Yes marks it Ended, which is the status performGetShotsCommand
            // requires.
            if (period.Status == PeriodStatus.InProgress
                && period.Type != PeriodType.GWS
                && _IntermissionService.PeriodHasEvents(period.Number)
                )
            {
                if (MessageBoxService.Confirm(string.Format("Has Period {0} ended?", period.Number)) == YesNoCancelResult.Yes)
                {
                    _IntermissionService.SetCurrentPeriodStatus(PeriodStatus.Ended, true);
                }
            }
        }
        #endregion
    }
}
