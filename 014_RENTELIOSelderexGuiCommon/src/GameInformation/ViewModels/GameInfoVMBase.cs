/*
 * Abstract base view model for game-information views: it shows game, period and clock state and
 * offers commands to change the period status, switch periods, set the game time and reconnect the
 * clock. Unity calls SetServices, which stores the services and builds the four blink buttons and
 * all commands; OnServicesSet then subscribes to game, standing, event-file, clock and game-time
 * events. On each navigation to the view, the subclass subscribes, the reinit timer may start, and
 * bind refreshes every text and enabled flag. Subclasses decide which game-status changes and
 * game-time edits are allowed and how they run.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Contracts;
using Unity;

namespace RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels
{
    using RENTELIO.Base.Enums;
    using static RENTELIO.Base.Enums.GameEnums;
    using RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using RENTELIO.Types.Infrastructure.Messages;

    public abstract class GameInfoVMBase : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// _EventAggregator, _GameInformationService, _IntermissionService and _GameTimeService are
        /// filled by SetServices and stay null until Unity calls it.
        /// </summary>
        protected IEventAggregator _EventAggregator;

        protected IGameInformationService _GameInformationService;

        protected IIntermissionService _IntermissionService;

        protected ISettingsService _SettingsService;

        protected IGameTimeService _GameTimeService;

        /// <summary>
        /// Subscribe to events etc.
        /// </summary>
        protected abstract void subscribe();

        /// <summary>
        /// Read once in SetServices for the game-time button's initial enabled state; this base
        /// does not update the button from it later.
        /// </summary>
        public abstract bool CanSetGameStatus { get; }

        public abstract bool CanSetGameTime { get; }
        
        /// <summary>
        /// Called in bindBooleanProperties for ReadyToStart, InProgress, Ended and Official; the
        /// results back the four CanSetGame flags.
        /// </summary>
        protected abstract bool getCanSetGameStatus(GameStatus status);
        /// <summary>
        /// Target of SetGameStatusCommand; it may receive null when the command is run without a
        /// parameter.
        /// </summary>
        protected abstract void performSetGameStatusCommand(GameStatus? gs);
        /// <summary>
        /// Runs from both the game-time button's command and SetGameTimeCommand.
        /// </summary>
        protected abstract void performSetGameTimeCommand();

        protected virtual void OnPeriodStatusClick()
        {
            //Empty here should be overriden if neccessary for eg
            // Configpages where you might want to check for selected field and push
            // time into that select field.
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GameInfoVMBase() { }

        /// <summary>
        /// Unity calls this after construction because of the InjectionMethod attribute. Every
        /// button and command is created here, so none of them exists before this call.
        /// </summary>
        [InjectionMethod]
        public void SetServices(IUnityContainer c, IEventAggregator ea, IGameInformationService gis, IIntermissionService iis, ITranslator tr, ISettingsService ses, IGameTimeService gts)
        {
            _EventAggregator = ea;
            _GameInformationService = gis;
            _IntermissionService = iis;
            _GameTimeService = gts;

            // The services are stored first because CanSetPrevPeriod and CanSetNextPeriod, which
            // read _IntermissionService, are evaluated while the buttons are built.
            GameTimeButton = new BlinkButtonDTO(string.Empty, tr.Translate("Set game time"), CanSetGameTime, HasTouchInput, new DelegateCommand(performSetGameTimeCommand));
            PrevPeriodButton = new BlinkButtonDTO("-", tr.Translate("Previous Period"), CanSetPrevPeriod, HasTouchInput, new DelegateCommand(performSetPrevPeriodCommand));
            // The current-period button has no command; bindTexts sets its content to the period's
            // display name.
            CurrPeriodButton = new BlinkButtonDTO(string.Empty, tr.Translate("Change Current Period"), true, HasTouchInput, null);
            NextPeriodButton = new BlinkButtonDTO("+", tr.Translate("Next Period"), CanSetNextPeriod, HasTouchInput, new DelegateCommand(performSetNextPeriodCommand));

            SetGameStatusCommand = new DelegateCommand<GameStatus?>(performSetGameStatusCommand);
            SetPeriodStatusCommand = new DelegateCommand<PeriodStatus?>(performSetPeriodStatusCommand);
            SetPrevPeriodCommand = new DelegateCommand(performSetPrevPeriodCommand);
            SetNextPeriodCommand = new DelegateCommand(performSetNextPeriodCommand);
            SetGameTimeCommand = new DelegateCommand(performSetGameTimeCommand);
            StatusClickCommand = new DelegateCommand(OnPeriodStatusClick);
            ReInitiClockReceiverCommand = new DelegateCommand(performReinitReceiver);
        }

        /// <summary>
        /// Game-information, standing and event-file changes rebuild the whole view through bind.
        /// Clock updates refresh only the clock state and the blink flags, and game-time changes
        /// refresh only the time text.
        /// </summary>
        protected override void OnServicesSet()
        {
            base.EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => bind());
            base.EventSubscriptionsService.Subscribe<GameStandingChangedEvent>(x => bind());
            base.EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(payload => bind());
            base.EventSubscriptionsService.Subscribe<ClockUpdateEvent>(x => handleClockUpdate());
            base.EventSubscriptionsService.Subscribe<GameTimeChangedEvent>(handleGameTimeChanged);
        }

        private void InitGameTimeService()
        {
            //// User navigated to a GameInfoVM view but the current period is still in progress
            //// => start timer for retrying to the broadcast
            //// => if we don't it might happen that the user is confused by a game still running although he has already made a "LocalGameFinished"
            if (_IntermissionService.CurrentPeriod.Status == PeriodStatus.InProgress)
            {
                _GameTimeService.StartReinitTimer();
            }
        }

        private void handleGameTimeChanged(GameTimeChangedEvent ev)
        {
            bindGameTime();
        }

        /// <summary>
        /// Updates the period buttons IsBlinking values if clock is not synced with the current period.
        /// </summary>
        private void updatePeriodIsBlinking()
        {
            // Without a game clock there is nothing to compare, so the blink flags keep their
            // previous values.
            if (!_GameTimeService.GameClockExists)
            {
                return;
            }

            int currentPeriodNumber = _IntermissionService.CurrentPeriod.Number;

            // With the clock on period 1 and the current period at 2, Current and Previous blink;
            // with the clock on 3, Current and Next blink; when both agree, all three stop
            // blinking.
            if (_GameTimeService.CurrentPeriod < currentPeriodNumber)
            {
                CurrPeriodButton.IsBlinking = true;
                PrevPeriodButton.IsBlinking = true;
            }
            else if (_GameTimeService.CurrentPeriod > currentPeriodNumber)
            {
                CurrPeriodButton.IsBlinking = true;
                NextPeriodButton.IsBlinking = true;
            }
            else
            {
                CurrPeriodButton.IsBlinking = false;
                PrevPeriodButton.IsBlinking = false;
                NextPeriodButton.IsBlinking = false;
            }
        }


        /// <summary>
        /// Copies the clock's existence and running state to the game-time button, then re-checks
        /// the period blink flags. The time text itself is updated by bindGameTime.
        /// </summary>
        private void handleClockUpdate()
        {
            GameTimeButton.GameClockExists = _GameTimeService.GameClockExists;
            GameTimeButton.IsRunning = _GameTimeService.IsRunning;

            updatePeriodIsBlinking();

        }
        

        public DelegateCommand<GameStatus?> SetGameStatusCommand { get; private set; }


        public DelegateCommand<PeriodStatus?> SetPeriodStatusCommand { get; private set; }


        public DelegateCommand SetPrevPeriodCommand { get; private set; }


        public DelegateCommand SetNextPeriodCommand { get; private set; }


        public DelegateCommand SetGameTimeCommand { get; private set; }

        /// <summary>
        /// Manual restart receiving resume-commands from stageclock
        /// </summary>
        public DelegateCommand ReInitiClockReceiverCommand { get; private set; }


        /// <summary>
        /// Unlike the other commands, this one has a public setter, so it can be replaced after
        /// SetServices.
        /// </summary>
        public DelegateCommand StatusClickCommand { get; set; }


        /// <summary>
        /// Game-status labels use the enum description as it is, while the period labels below are
        /// passed through the Translator.
        /// </summary>
        public string GameNotStarted_Label => GameStatus.NotStarted.ToEnumDescription();


        public string GameReadyToStart_Label => GameStatus.ReadyToStart.ToEnumDescription();


        public string GameInProgress_Label => GameStatus.InProgress.ToEnumDescription();


        public string GameEnded_Label => GameStatus.Ended.ToEnumDescription();


        public string GameOfficial_Label => GameStatus.Official.ToEnumDescription();


        public string PeriodNotStarted_Label => Translator.Translate(PeriodStatus.NotStarted.ToEnumDescription());


        public string PeriodInProgress_Label => Translator.Translate(PeriodStatus.InProgress.ToEnumDescription());

        public string PeriodEnded_Label => Translator.Translate(PeriodStatus.Ended.ToEnumDescription());


        public string ConnectGameClock_Label => Translator.Translate("Reconnect clock");

        /// <summary>
        /// Handles the binding for the entire view.
        /// </summary>
        private void bind()
        {
            // The second delegate passed to Call clears GameTimeButton.IsBlinking when the current
            // period is in progress and otherwise leaves it as it was.
            Call(() =>
            {
                bindTexts();
                bindGameTime();  // Game Time is always binded no matter if game connected.
                bindBooleanProperties();
                
                    updatePeriodIsBlinking();
                    // TeamStatistics stays null until bind first gets this far, so GameConnected
                    // is false before then.
                    var gamestatistics = _GameInformationService.TeamStatistics;
                    // Joins the two team names, e.g. "Lions" and "Bears" give "Lions - Bears".
                    this.Teams = $"{gamestatistics.HomeStats.TeamName} - {gamestatistics.GuestStats.TeamName}";
                    this.TeamStatistics = gamestatistics;
                return true;
            }
            , x => GameTimeButton.IsBlinking = GameTimeButton.IsBlinking && _IntermissionService.CurrentPeriod.Status != PeriodStatus.InProgress);
        }

        /// <summary>
        /// With a clock, the clock service's period number is appended: time "12:34" with clock
        /// period 2 gives "12:34 (2)". Without a clock, only the time is shown.
        /// </summary>
        private void bindGameTime()
        {
            if (_GameTimeService.GameClockExists)
            {  //Get the number as int to avoid potential "D" on display
                GameTimeButton.Content = $"{_GameInformationService.CurrentTimeDisplay} ({_GameTimeService.CurrentPeriod})";
            }
            else
            {
                GameTimeButton.Content =  _GameInformationService.CurrentTimeDisplay;
            }
        }

        private void bindTexts()
        {
            // Produces text such as "A Game 7, Main Hall" from the group name, game number and
            // venue name.
            GroupVenueDisplay = $"{_GameInformationService.Group.Name} Game {_GameInformationService.GameNumber}, {_GameInformationService.Venue.Name}";
            Standing = _GameInformationService.Standing;
            PeriodText = _GameInformationService.PeriodStandingDisplay;
            CurrentGameStatus = _GameInformationService.CurrentGameStatusDisplay;
            CurrPeriodButton.Content = _IntermissionService.CurrentPeriod.DisplayName;
            CurrentPeriodStatus = _IntermissionService.CurrentPeriod.DisplayStatus;
        }


        /// <summary>
        /// The period flags are computed properties, so they only need change notices. The
        /// game-status flags are stored, so assigning them makes their setters raise the notice.
        /// The Prev and Next button enabled states follow the period flags.
        /// </summary>
        private void bindBooleanProperties()
        {
            RaisePropertyChanged(() => CanSetPeriodNotStarted);
            RaisePropertyChanged(() => CanSetPeriodInProgress);
            RaisePropertyChanged(() => CanSetPeriodEnded);
            RaisePropertyChanged(() => CanSetPrevPeriod);
            RaisePropertyChanged(() => CanSetNextPeriod);
            PrevPeriodButton.IsEnabled = CanSetPrevPeriod;
            NextPeriodButton.IsEnabled = CanSetNextPeriod;
            

            CanSetGameReadyToStart = getCanSetGameStatus(GameStatus.ReadyToStart);
            CanSetGameInProgress = getCanSetGameStatus(GameStatus.InProgress);
            CanSetGameFinished = getCanSetGameStatus(GameStatus.Ended);
            CanSetGameOfficial = getCanSetGameStatus(GameStatus.Official);
        }


        /// <summary>
        /// Warns only when an ended period is set back to in progress. For example, with period 2
        /// ended, the warning suggests switching to period 3 and asks whether to restart period 2.
        /// Any other transition returns an empty result, which needs no confirmation; subclasses
        /// may add rules.
        /// </summary>
        protected virtual ExecutionResult ValidatePeriodStatus(PeriodStatus? newstatus)
        {
            var status = _IntermissionService.CurrentPeriod.Status;
            var er = new ExecutionResult();
            if (status == PeriodStatus.Ended && newstatus == PeriodStatus.InProgress)
            {
                er.AddWarning("Period {0} is already '{1}'", _IntermissionService.CurrentPeriod.Number, status);
                er.AddWarning("You might want to switch to period {0} first.", _IntermissionService.CurrentPeriod.Number + 1);
                er.AddWarning("Click 'Yes' to set period {0} to '{1}', or 'No' to cancel.", _IntermissionService.CurrentPeriod.Number, newstatus);
            }
            return er;
        }


        private void performSetPeriodStatusCommand(PeriodStatus? newstatus)
        {
            if (!newstatus.HasValue) { return; }

            var er = ValidatePeriodStatus(newstatus);
            // When validation produced messages, the change goes ahead only if the user answers
            // Yes.
            if (er.HasMessages && MessageBoxService.Confirm(er, Translator.Translate("Really change period status to '{0}'?", newstatus)) != YesNoCancelResult.Yes)
            {
                return;
            }

            Call(() => {
                _IntermissionService.SetCurrentPeriodStatus(newstatus.Value, true);

                // Starting a period also starts the reinit timer, just as InitGameTimeService does
                // when a view opens during a running period.
                if (newstatus.Value == PeriodStatus.InProgress)
                {
                    _GameTimeService.StartReinitTimer();
                }
            });
        }


        /// <summary>
        /// No check is made here; the previous-period button's enabled state, set from
        /// CanSetPrevPeriod in bindBooleanProperties, controls whether the user can reach it.
        /// </summary>
        private void performSetPrevPeriodCommand()
        {
            Call(() => _IntermissionService.SetPrevPeriod());
        }

        private void performSetNextPeriodCommand()
        {
            // The service validates first: errors are shown and stop the change, and other
            // messages need a Yes before SetNextPeriod runs in a second Call.
            Call(() => _IntermissionService.ValidateSetNextPeriod(), result =>
            {
                if (result.HasError)
                {
                    MessageBoxService.ShowResult(result);
                    return;
                }


                if (result.HasMessages && MessageBoxService.Confirm(result, "Change period anyways?") != YesNoCancelResult.Yes)
                {
                    return;
                }
    
                Call(() => _IntermissionService.SetNextPeriod(true));

            });
        }

        /// <summary>
        /// Errors while reconnecting are shown to the user rather than escaping the command.
        /// </summary>
        private void performReinitReceiver()
        {
            try
            {
                this._GameTimeService.ReconnectBroadcast();
            }
            catch (Exception rtex)
            {
                MessageBoxService.ShowException(rtex);
            }
        }
        
        public BlinkButtonDTO GameTimeButton { get; private set; }


        public BlinkButtonDTO PrevPeriodButton { get; private set; }


        public BlinkButtonDTO CurrPeriodButton { get; private set; }


        public BlinkButtonDTO NextPeriodButton { get; private set; }

        #region IsNavigationTarget/OnNavigatedFrom/OnNavigatedTo

        /// <summary>
        /// Always true, so Prism reuses this instance for every navigation to its view instead of
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }


        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }


        /// <summary>
        /// Runs on every visit, because the instance is reused.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            subscribe();
            InitGameTimeService(); // might be that the GUI casues problems if we init the services before the views actual intialization
            bind();
        }

        #endregion

        /// <summary>
        /// False until bind has loaded TeamStatistics, or when the statistics report no connected
        /// game.
        /// </summary>
        protected bool GameConnected => TeamStatistics != null && TeamStatistics.GameConnected;
        protected bool GameNotConnected => !GameConnected;

        /// <summary>
        /// Not started and Ended are offered only while the current period is running.
        /// </summary>
        public bool CanSetPeriodNotStarted => _IntermissionService.CurrentPeriod.Status == PeriodStatus.InProgress;


        /// <summary>
        /// Needs the game to be at ReadyToStart or beyond by the enum's underlying value but not
        /// Official, and the current period either not started or already ended.
        /// </summary>
        public virtual bool CanSetPeriodInProgress => _GameInformationService.CurrentGameStatus >= GameStatus.ReadyToStart && _GameInformationService.CurrentGameStatus != GameStatus.Official && (_IntermissionService.CurrentPeriod.Status == PeriodStatus.NotStarted || _IntermissionService.CurrentPeriod.Status == PeriodStatus.Ended);


        public bool CanSetPeriodEnded => _IntermissionService.CurrentPeriod.Status == PeriodStatus.InProgress;


        /// <summary>
        /// Going back needs a not-yet-started period after the first: period 2 NotStarted allows
        /// it, while period 1 never does.
        /// </summary>
        protected virtual bool CanSetPrevPeriod => _IntermissionService.CurrentPeriod.Number > 1 && _IntermissionService.CurrentPeriod.Status == PeriodStatus.NotStarted;
        

        /// <summary>
        /// Moving on needs the current period to be Ended; performSetNextPeriodCommand still
        /// validates through the service.
        /// </summary>
        protected virtual bool CanSetNextPeriod => _IntermissionService.CurrentPeriod.Status == PeriodStatus.Ended;

        public virtual bool CanInitializeReceiver => true;

        public bool CanSetGameNotStarted => false; // always forbidden - the default status


        /// <summary>
        /// The four game-status flags are stored rather than computed. bindBooleanProperties sets
        /// them from getCanSetGameStatus on each bind, and each set raises a change notice even
        /// when the value is unchanged.
        /// </summary>
        private bool _CanSetGameReadyToStart;
        
        public bool CanSetGameReadyToStart
        {
            get { return _CanSetGameReadyToStart; }
            set
            {
                _CanSetGameReadyToStart = value;
                RaisePropertyChanged(() => CanSetGameReadyToStart);
            }
        }


        private bool _CanSetGameInProgress;


        public bool CanSetGameInProgress
        {
            get { return _CanSetGameInProgress; }
            set
            {
                _CanSetGameInProgress = value;
                RaisePropertyChanged(() => CanSetGameInProgress);
            }
        }


        private bool _CanSetGameFinished;


        public bool CanSetGameFinished
        {
            get { return _CanSetGameFinished; }
            set
            {
                _CanSetGameFinished = value;
                RaisePropertyChanged(() => CanSetGameFinished);
            }
        }

        private bool _CanSetGameOfficial;


        public bool CanSetGameOfficial
        {
            get { return _CanSetGameOfficial; }
            set
            {
                _CanSetGameOfficial = value;
                RaisePropertyChanged(() => CanSetGameOfficial);
            }
        }

        TeamShotsStatisticsDTO _TeamStatistics;
        public TeamShotsStatisticsDTO TeamStatistics
        {
            get { return _TeamStatistics; }
            set
            {
                _TeamStatistics = value;
                RaisePropertyChanged(() => TeamStatistics);
            }
        }


        string _Teams;
        public string Teams
        {
            get { return _Teams; }
            set
            {
                _Teams = value;
                RaisePropertyChanged(() => Teams);
            }
        }


        private string _Standing;


        public string Standing
        {
            get { return _Standing; }
            set
            {
                _Standing = value;
                RaisePropertyChanged(() => Standing);
            }
        }


        private string _PeriodText;


        public string PeriodText
        {
            get { return _PeriodText; }
            set
            {
                _PeriodText = value;
                RaisePropertyChanged(() => PeriodText);
            }
        }


        private string _GroupVenueDisplay;


        public string GroupVenueDisplay
        {
            get { return _GroupVenueDisplay; }
            set
            {
                _GroupVenueDisplay = value;
                RaisePropertyChanged(() => GroupVenueDisplay);
            }
        }


        private string _CurrentGameStatus;


        public string CurrentGameStatus
        {
            get { return _CurrentGameStatus; }
            set
            {
                _CurrentGameStatus = value;
                RaisePropertyChanged(() => CurrentGameStatus);
            }
        }


        private string _GameTime;


        public string GameTime
        {
            get { return _GameTime; }
            set
            {
                _GameTime = value;
                RaisePropertyChanged(() => GameTime);
            }
        }


        private string _CurrentPeriodStatus;


        public string CurrentPeriodStatus
        {
            get { return _CurrentPeriodStatus; }
            set
            {
                _CurrentPeriodStatus = value;
                RaisePropertyChanged(() => CurrentPeriodStatus);
            }
        }


        private string _CurrentPeriodDisplay;


        public string CurrentPeriodDisplay
        {
            get { return _CurrentPeriodDisplay; }
            set
            {
                _CurrentPeriodDisplay = value;
                RaisePropertyChanged(() => CurrentPeriodDisplay);
            }
        }
    }
}
