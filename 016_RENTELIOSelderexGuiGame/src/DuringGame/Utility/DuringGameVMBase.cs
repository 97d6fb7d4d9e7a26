/*
 * Provides the shared base for view models that enter or edit one game event while a game is
 * running: time, period, team and the players taking part. Unity calls InjectServices, which
 * resolves the services, builds the commands and then runs the PerformInit hook. On navigation to
 * the view, the subclass's bind fills CurrentGameEventDTO and the period lists, event
 * subscriptions are made, and a team selector is loaded into the side region named by
 * teamRegionName. Time and period changes validate the time and move focus to the first empty
 * player field. Player fields are filled from a typed jersey number on focus loss, or from
 * PlayerSelectedEvent, and the selector buttons are enabled to match the focused field. Navigation
 * away is refused until Save succeeds or Cancel runs, and leaving the view clears the team region
 * and then drops the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;
using Unity;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Selderex.Gui.Game.DuringGame.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using HomeGuest = RENTELIO.Base.Enums.GameEnums.HomeGuest;
using EventType = RENTELIO.Base.Enums.GameEnums.EventType;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Utility
{
    public abstract class DuringGameVMBase : ViewModelBase, IConfirmNavigationRequest
    {
        protected IUnityContainer _Container;
        protected IEventAggregator _EventAggregator;
        protected IRegionManager _RegionManager;
        /// <summary>
        /// Which team each of these two selectors serves for a given field is set per event in
        /// updateElementListSelectionServices, by whether the field belongs to the positive or the
        /// negative part.
        /// </summary>
        protected IPlayerSelectorService _HomePlayerSelectorService;
        protected IPlayerSelectorService _GuestPlayerSelectorService;

        protected IGameEventService _GameEventService;
        protected IGameInformationService _GameInformationService;
        protected IPenaltyService _PenaltyService;
        protected IIntermissionService _IntermissionService;
        protected ITeamService _HomeTeamService;
        protected ITeamService _GuestTeamService;
        protected IGameTimeService _GameTimeService;
        
        protected Converters _Converters;
        protected Validators _Validators;

        /// <summary>
        /// Returned to Prism by ConfirmNavigationRequest. It is reset to false in OnNavigatedTo and
        /// set to true only just before the successful-save and cancel navigations.
        /// </summary>
        protected bool _AllowNavigate;
        #region Injection

        /// <summary>
        /// Unity calls this after construction. All later members depend on these fields, so
        /// InitCommands and PerformInit run only once every service and event has been resolved.
        /// </summary>
        [InjectionMethod]
        public void InjectServices(IUnityContainer container)
        {
            _Container = container;
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _RegionManager = _Container.Resolve<IRegionManager>();

            _GameEventService = _Container.Resolve<IGameEventService>();
            _GameInformationService = _Container.Resolve<IGameInformationService>();
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _PenaltyService = _Container.Resolve<IPenaltyService>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _HomeTeamService = _Container.Resolve<IHomeTeamService>();
            _GuestTeamService = _Container.Resolve<IGuestTeamService>();
	        _HomePlayerSelectorService = _Container.Resolve<IHomePlayerSelectorService>(); ;
	        _GuestPlayerSelectorService = _Container.Resolve<IGuestPlayerSelectorService>(); ;

            _Converters = _Container.Resolve<Converters>();
            _Validators = _Container.Resolve<Validators>();
	        // The event instances are kept so subscribeEvents and unsubscribeEvents work on the
	        // same objects, with the tokens stored in the Eventhandling region.
	        _PlayerSelectedEvent = _EventAggregator.GetEvent<PlayerSelectedEvent>();
	        _TeamSelectedEvent = _EventAggregator.GetEvent<TeamSelectedEvent>();
            InitCommands();

            PerformInit();

        }

        private void InitCommands()
        {
	        CreateSaveCommand(Save);

            CancelCommand = new DelegateCommand(() => cancel());
            
            // Writes the running clock's time within the period into the DTO in the game time
            // format, then announces it. The command can run only while a game clock exists, and
            // ClockUpdateEvent re-queries that condition.
            ReloadGameTime = new DelegateCommand(() =>
            {
                CurrentGameEventDTO.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(false);
                publishTimeSetEvent(ThisEventType);
            }, () => _GameTimeService.GameClockExists);

            ReloadGameTime.RaiseCanExecuteChanged();

        }

        /// <summary>
        /// Hook for subclasses, run once after services and commands exist and before any
        /// navigation.
        /// </summary>
        protected virtual void PerformInit()
        {
           
        }
        #endregion

        #region Commands

        public DelegateCommand CancelCommand { get; protected set; }
        public DelegateCommand ReloadGameTime { get; protected set; }
        #endregion

        #region Header

        private string _Header;

        public string Header
        {
            get
            {
                return _Header;
            }
            set
            {
                // The equality guard skips redundant change notifications, which matters because
                // updateHeader runs on every team selection.
                if (_Header == value)
                {
                    return;
                }
                _Header = value;
                RaisePropertyChanged(() => Header);
            }
        }
        #endregion

        #region Texts
        public string Time_Label
        {
            get
            {
                return Translator.Translate("Time");
            }
        }

        public string Period_Label
        {
            get
            {
                return Translator.Translate("Period");
            }
        }

        public string Period_ToolTip
        {
            get
            {
                return Translator.Translate("Period");
            }
        }

        public string Cancel_Label
        {
            get
            {
                return Translator.Translate("Cancel");
            }
        }

        public string OK_Label
        {
            get
            {
                return Translator.Translate("OK");
            }
        }

        public string Reload_Label
        {
            get
            {
                return Translator.Translate("Update Time");
            }
        }
        #endregion

        #region Eventhandling

        /// <summary>
        /// Tokens are kept so unsubscribeEvents removes exactly the handlers that subscribeEvents
        /// added.
        /// </summary>
        protected TeamSelectedEvent _TeamSelectedEvent;
        protected PlayerSelectedEvent _PlayerSelectedEvent;
        protected SubscriptionToken _TeamSelectedToken;
        protected SubscriptionToken _PlayerSelectedToken;

        /// <summary>
        /// Blocks a second Save while one is running. It is cleared at the start of Save and
        /// restored only on failure or on the next OnNavigatedTo.
        /// </summary>
        private bool _AllowSave;
        private bool _TimeValid;
        private bool _InputValid;

        private IList<Period> _AllPeriods;
        private IList<Period> _Periods;
        private GameEventDTO _CurrentGameEventDTO;
        private bool _NewEvent;
        private bool _TeamSelected;

        /// <summary>
        /// When true, the header is the event title followed by the selected team's name. When
        /// false, it is the translated title alone.
        /// </summary>
        protected virtual bool regularTeamHeader
        {
            get { return true; }
        }

        protected void updateHeader()
        {
           
            if (regularTeamHeader)
            {
                // A null team gives an empty header. For example, a title "Goal" with the home
                // team selected gives the title and the home team's name joined by one space.
                if (CurrentGameEventDTO.Team == null) {Header = string.Empty;}else
                {
                    var team = CurrentGameEventDTO.Team == HomeGuest.Home ? _HomeTeamService.Team.Name : _GuestTeamService.Team.Name;
                    Header = Translator.Translate("{0} {1}", getEventTitle(), team);
                }
            }
            else
            {
                Header = Translator.Translate(getEventTitle());
            }
        }

        protected void unsubscribeEvents()
        {

	        _PlayerSelectedEvent.Unsubscribe(_PlayerSelectedToken);
	        _TeamSelectedEvent.Unsubscribe(_TeamSelectedToken);
            _EventAggregator.GetEvent<ClockUpdateEvent>().Unsubscribe(null);
        }

        protected void subscribeEvents()
        {
	        // The handlers read CurrentGameEventDTO when the event fires, not when they subscribe,
	        // so they always act on the DTO that bind set.
	        _TeamSelectedToken = _TeamSelectedEvent.Subscribe((x) =>
	        {
		        updateTeamSelected(x, CurrentGameEventDTO);		        
	        });
					
	        _PlayerSelectedToken = _PlayerSelectedEvent.Subscribe(x =>
	        {
		        playerSelected(x.Player, CurrentGameEventDTO);		        
	        });

			// Clock updates only re-query whether ReloadGameTime can run. They do not change the
			// event's time.
			_EventAggregator.GetEvent<ClockUpdateEvent>().Subscribe(x =>
            {
                
                ReloadGameTime.RaiseCanExecuteChanged();
            });
        }

        /// <summary>
        /// A null period makes the time invalid without running the validators. updateInputValid is
        /// also called explicitly, because the TimeValid setter only recalculates when the value
        /// actually changes.
        /// </summary>
        protected void Period_PropertyChanged()
        {
            if (CurrentGameEventDTO.Period == null)
            {
                TimeValid = false; 
                updateInputValid(); 
                return;
            }   
            TimeValid = validateTime(CurrentGameEventDTO);
            if (TimeValid)
            {
                performTimeValidAction();                
                focusFirstEmptyPlayer();
            }
            else
            {
                
                // Unlike Time_PropertyChanged, a period change that makes the time invalid moves
                // focus back to the time box so the user can correct it.
                SetFocus("TimeInputBox");
            }
        }

        /// <summary>
        /// Same checks as Period_PropertyChanged, except that an invalid time leaves focus where
        /// the user is typing.
        /// </summary>
        protected void Time_PropertyChanged()
        {
            if (CurrentGameEventDTO.Period == null)
            {
                TimeValid = false; 
                updateInputValid();
                return;
            }
            TimeValid = validateTime(CurrentGameEventDTO);
            if (TimeValid)
            {
                performTimeValidAction();
                focusFirstEmptyPlayer();
            }
        }

        /// <summary>
        /// A null event type or period publishes nothing. The total time is turned back into the
        /// time inside the period before it is sent.
        /// </summary>
        protected void publishTimeSetEvent(EventType? type)
        {
            // The event type passed in is normally ThisEventType, so subclasses without a type
            // never publish.
            if (type == null || CurrentGameEventDTO.Period == null)
                return;
            var ev = _EventAggregator.GetEvent<GameTimeSetEvent>();
            var arg = new GameTimeSetEvent();
            arg.PeriodNo = CurrentGameEventDTO.Period.Number;
            arg.TimeInPeriod = _Converters.TotalTimeToTimeInPeriod(_CurrentGameEventDTO.Time.ParseRENTELIOGameTime().Value,
                                                                   arg.PeriodNo);
            arg.EvType = type;
            ev.Publish(arg);
        }


        /// <summary>
        /// The subclass action may change the DTO, so input validity is recalculated right after
        /// it. Nothing happens when no action is supplied.
        /// </summary>
        void performTimeValidAction()
        {
            if (TimeValidAction != null)
            {
                TimeValidAction();
                updateInputValid();
            }
        }

        protected virtual Action TimeValidAction { get { return null; } }

        /// <summary>
        /// Returns false when there is no event type, and true for every type except PenaltyShot.
        /// </summary>
        protected bool AllowGMPlayers
        {
            get
            {
                if (ThisEventType == null)
                    return false;
                return ThisEventType.Value != EventType.PenaltyShot;
            }
        }

        

        /// <summary>
        /// Commits the jersey text of the field that still has focus at save time, because
        /// updatePlayer normally runs only when focus leaves a field. Non-numeric text clears the
        /// player. Unlike updatePlayer, it passes no time to the jersey lookup.
        /// </summary>
        void setCurrentJersey()
        {
            var plrDTO = CurrentGameEventDTO.Players.SingleOrDefault(x => x.Tag == CurrentlyFocusedTag);
            if (plrDTO == null) return;
            if (!shouldUpdatePlayer(plrDTO, plrDTO.JerseyText)) return;
            int outjersey = 0;
            SelectedPlayer sp = null;
            if (int.TryParse(plrDTO.JerseyText, out outjersey))
                sp = plrDTO.SelectionService.GetPlayerByJersey(outjersey, true, null);
            plrDTO.Player = sp;
            updateInputValid();


        }

        protected virtual void Save()
        {
            if (!_AllowSave)
                return;
            // The flag is cleared before any work, so repeated Save commands return at once until
            // the error callback sets it back.
            _AllowSave = false;
            actionBeforeSave();
            setCurrentJersey();
            updateInputValid();
            // The missing-input check throws inside Call, so it reaches the error callback, which
            // shows the message and enables saving again.
            Call(() =>
            {
                if (!InputValid)
                    throw new MessageException("Please enter all required information");
                 return performSave();
            }
            , (uri) =>
            {
                // This must be set before RequestNavigate, otherwise ConfirmNavigationRequest
                // would refuse the navigation to the URI that performSave returned.
                _AllowNavigate = true;
                _RegionManager.RequestNavigate("DuringGameCenterContentRegion", uri);
            },
            (ex) =>
            {
                HandleException(ex);
                _AllowSave = true;
            });
        }

        protected virtual void actionBeforeSave()
        {

        }


        /// <summary>
        /// Subclasses store the event here and return the view URI to show next in the center
        /// region.
        /// </summary>
        protected abstract Uri performSave(); 
        protected abstract bool disableSelectedPlayerButtons();
        protected abstract void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e);
        
        protected abstract string getEventTitle();
        protected abstract bool getInputValid();

        protected void cancel()
        {
            // Set first so the navigation back to the event selection view is not refused.
            _AllowNavigate = true;
            _RegionManager.RequestNavigate("DuringGameCenterContentRegion", "SelectEventView");
        }


        #endregion

        #region Validation

        public bool TimeValid
        {
            get { return _TimeValid; }
            set
            {
                if (_TimeValid == value)
                {
                    return;
                }
                _TimeValid = value;
                RaisePropertyChanged(() => TimeValid);
	            // Input validity depends on time validity, so every real change to the time state
	            // recalculates it.
	            updateInputValid();
            }
        }

        public bool InputValid
        {
            get { return _InputValid; }
            set
            {
                if (_InputValid == value)
                {
                    return;
                }
                _InputValid = value;
                RaisePropertyChanged(() => InputValid);
            }
        }

        protected void updateInputValid()
        {
             InputValid = getInputValid();
        }

        protected bool validateTime(GameEventDTO eventdto)
        {
            // Only a four-character time string is passed to the validators. Any other length is
            // invalid without an error message.
            if (eventdto == null ||
                eventdto.Time == null ||
                eventdto.Time.Length != 4)
                return false;
            try
            {
                ErrorText = string.Empty;
                _Validators.ValidateTime(eventdto.Time, eventdto.Period);
                return true;

            }
            catch (Exception e)
            {
                // A validator failure is shown through HandleException, and the time text is
                // cleared so the user must enter it again.
                HandleException(e);
                eventdto.Time = string.Empty;
                return false;
            }
        }
        #endregion

        protected void bindPeriods(bool includeGWS = false)
        {
            // AllPeriods holds every period the service offers. Periods keeps only those whose
            // status is InProgress or later in the enum order. Game-winning-shot periods are
            // dropped from both unless includeGWS is set.
            var allPeriods = _IntermissionService.GetAvailablePeriods();
            var availablePeriods = _IntermissionService.Periods
                .Where(x => (int)x.Status >= (int)GameEnums.PeriodStatus.InProgress); 
            if (includeGWS)
            {
                AllPeriods = allPeriods.ToList();
                Periods = availablePeriods.ToList();
            }
            else
            {
                AllPeriods = allPeriods
                    .Where(x => x.Type != GameEnums.PeriodType.GWS)
                    .ToList();
                Periods = availablePeriods
                    .Where(x => x.Type != GameEnums.PeriodType.GWS)
                    .ToList();

            }
        }

        protected Period getCurrentPeriod(bool includeGWS = false)
        {
            // Games made up only of game-winning shots cannot hold these events, so the message
            // reaches the user through the caller's error handling.
            if (_IntermissionService.GamePeriodType.IsGWSOnly)
            {
                throw new MessageException("This event cannot be registered in GWS-only games");
            }
            if (_IntermissionService.CurrentPeriod.Type != GameEnums.PeriodType.GWS)
            {
                // Outside a GWS period, this is the highest-numbered started period in Periods.
                // First throws if none has started.
                return Periods.OrderByDescending(x => x.Number).First(x => x.IsStarted);
            }
            // During a GWS period, this is the last available period by number, skipping GWS
            // periods unless includeGWS is set. For example, with periods 1, 2, 3 and a GWS period
            // 4 in progress, period 3 is returned. Single throws if that number is not in Periods.
            var lastByNumber = _IntermissionService.GetAvailablePeriods().OrderByDescending(x => x.Number);
            if (!includeGWS)
            {
                lastByNumber = lastByNumber.Where(x => x.Type != GameEnums.PeriodType.GWS).OrderByDescending(x => x.Number);
            }
            var lastNonGWS = lastByNumber.First();

            return Periods.Single(x => x.Number == lastNonGWS.Number);
        }
        public IList<Period> AllPeriods
        {
            get
            {
                return _AllPeriods;
            }
            set
            {
                if (_AllPeriods == value)
                {
                    return;
                }
                _AllPeriods = value;
                RaisePropertyChanged(() => AllPeriods);
            }
        }

        public IList<Period> Periods
        {
            get
            {
                return _Periods;
            }
            set
            {
                if (_Periods == value)
                {
                    return;
                }
                _Periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }

        public GameEventDTO CurrentGameEventDTO
        {
            get
            {
                return _CurrentGameEventDTO;
            }
            // Unlike the other properties, the setter raises no change notification. Views see the
            // DTO only through its own property events.
            protected set
            {
                if (_CurrentGameEventDTO == value)
                {
                    return;
                }
                _CurrentGameEventDTO = value;
            }
        }

        protected void createBaseGameEventDTO(GameEvent gameevent, GameEventDTO eventdto)
        {
            eventdto.Time = _Converters.TimeToMMSS(gameevent.TimeInPeriod, false);
            // The period stays null when the event's period number is not in Periods, for example
            // a GWS period filtered out by bindPeriods.
            eventdto.Period = Periods.SingleOrDefault(x => x.Number == gameevent.PeriodNumber);
            // Any team type other than Home is stored as Guest.
            if (gameevent.Team.Type == GameEnums.HomeGuest.Home)
            {
                eventdto.Team = HomeGuest.Home;
            }
            else
            {
                eventdto.Team = HomeGuest.Guest;
            }
        }

        protected abstract void bind(NavigationParameters navigationQuery);

        public bool NewEvent
        {
            get
            {
                return _NewEvent;
            }
            set
            {
                if (_NewEvent == value)
                {
                    return;
                }
                _NewEvent = value;
                RaisePropertyChanged(() => NewEvent);
            }
        }

        #region Teamselecting

        protected void updateTeamSelected(TeamSelectedEvent e, GameEventDTO dto)
        {
            // On a change of team, the chosen players belong to the old team, so they are cleared
            // before the new team is stored.
            if (!e.FirstSelection)
                teamChangedClear();
            dto.Team = e.Team;
            TeamSelected = dto.Team != null;

            // The selection services must be swapped before any focus or button update, because
            // those updates use each field's SelectionService.
            updateElementListSelectionServices(dto);
            updateHeader();
            if (TeamSelected)
            {
                if (TimeValid)
                {
                    // On the first selection the time-valid action is not rerun. Focus then goes
                    // to the field the subclass names, or else to the first empty player field.
                    if (!e.FirstSelection)
                        performTimeValidAction();
                    if (String.IsNullOrEmpty(forceFocusAfterTeamSelect))
                        focusFirstEmptyPlayer();
                    else
                        SetFocus(forceFocusAfterTeamSelect);
                }
                else
                {                    
                    SetFocus("TimeInputBox");
                }
            }
        }

        void teamChangedClear()
        {
            ErrorText = string.Empty;
            if (CurrentGameEventDTO == null || CurrentGameEventDTO.Players == null)
                return;
            CurrentGameEventDTO.Players.ForEach(x => x.Player = null);
            
        }




        public bool TeamSelected
        {
            get
            {
                return _TeamSelected;
            }
            set
            {
                if (_TeamSelected == value)
                {
                    return;
                }
                _TeamSelected = value;
                RaisePropertyChanged(() => TeamSelected);
            }
        }
        #endregion

        #region PlayerSelecting

        protected void playerSelected(SelectedPlayer sp, GameEventDTO eventdto)
        {
            
            // A selection arriving while no player field has focus is ignored.
            var plrDTO = eventdto.Players.SingleOrDefault(x => x.Tag == CurrentlyFocusedTag);
            if (plrDTO == null)
                return;
            Call(() =>
            {
                IsBusy = false;
                // Resolves the full player by id through the focused field's own selection
                // service, so home and guest fields look up their own team.
                return plrDTO.SelectionService.GetPlayer(sp.Id, true);
            },
                (plr) =>
                {
                    plrDTO.Player = plr;                                        
                    updateInputValid();
                    // After a player is set, focus moves on to the next enabled empty field.
                    focusNextEmptyPlayer(plrDTO.Tag);
                });
        }
        #endregion

        /// <summary>
        /// Returns false when there is nothing to do: no field, nothing typed and no player set, or
        /// typed text equal to the current player's jersey number. For example, player 12 set and
        /// "12" typed gives false, while an empty text with a player set gives true and clears the
        /// player.
        /// </summary>
        protected bool shouldUpdatePlayer(DuringPlayerDTO plrDTO, string jerseyno)
        {
            if (plrDTO == null)
                return false;
            if (plrDTO.Player == null && String.IsNullOrEmpty(jerseyno))
                return false;
            int typedjersey;
            if (plrDTO.Player != null && int.TryParse(jerseyno, out typedjersey) && plrDTO.Player.JerseyNumber ==
                typedjersey)
                return false;
            return true;
        }



        void updatePlayer(DuringPlayerDTO plrDTO, string jerseyno)
        {
            int outjersey = 0;


            bool process = shouldUpdatePlayer(plrDTO, jerseyno);
            SelectedPlayer sp = null;
            // Non-numeric text leaves the player null. The lookup gets the event time, which may
            // parse to null.
            if (process && int.TryParse(jerseyno, out outjersey))
            {
                ErrorText = string.Empty;
                sp = plrDTO.SelectionService.GetPlayerByJersey(outjersey, true,
                    CurrentGameEventDTO.Time.ParseRENTELIOGameTime());
            }
            else
                sp = null;
            if (process)
            {
                plrDTO.Player = sp;
                // Any non-empty text that finds no player shows the not-found message and leaves
                // the field empty.
                if (!String.IsNullOrEmpty(jerseyno) && sp == null)
                    ErrorText = String.Format("Player with jerseyno. {0} does not exist or is already set", jerseyno);

                // A player with HasGM is rejected for every event type except PenaltyShot. With no
                // event type set, the player is kept.
                if (sp != null && sp.HasGM)
                {
                    var thiseventtype = ThisEventType;
                    if (thiseventtype != null)
                    {
                        thiseventtype = ThisEventType;
                        if (thiseventtype != EventType.PenaltyShot)
                        {
                            ErrorText = string.Format("Player with jerseyno. {0} is out of game", jerseyno);
                            plrDTO.Player = null;
                        }
                    }
                }

                updateInputValid();
            }

            // Buttons are refreshed even when the player was left unchanged, because focus has
            // moved to another field.
            updateButtons(disableSelectedPlayerButtons());
        }

        protected abstract EventType? ThisEventType { get; }
        
        protected abstract string teamRegionName { get; }

        protected void updateElementListSelectionServices(GameEventDTO dto)
        {
	        // Positive-part fields use the selected team's selector and negative-part fields use
	        // the other team's. A null team takes the else branch, so positive-part fields use the
	        // guest selector.
	        if (dto.Team == HomeGuest.Home)
	        {
		        dto.Players.Where(x => x.IsPositivePart).ToList().ForEach(x => x.SelectionService = _HomePlayerSelectorService);
		        dto.Players.Where(x => x.IsNegativePart).ToList().ForEach(x => x.SelectionService = _GuestPlayerSelectorService);
	        }
	        else
	        {
		        dto.Players.Where(x => x.IsPositivePart).ToList().ForEach(x => x.SelectionService = _GuestPlayerSelectorService);
		        dto.Players.Where(x => x.IsNegativePart).ToList().ForEach(x => x.SelectionService = _HomePlayerSelectorService);
	        }
	        
        }

        void updateButtons(bool disableSelected)
        {
            // Both teams' buttons are disabled first, so only the focused field's selector is
            // enabled again below.
            _HomePlayerSelectorService.DisableAll();
            _GuestPlayerSelectorService.DisableAll();
	        // The total game time is passed only when the time is four characters and a period is
	        // set. Otherwise null is passed.
	        int? totaltime = null;
            if (CurrentGameEventDTO.Time != null && CurrentGameEventDTO.Time.Length == 4 && CurrentGameEventDTO.Period != null)
	            totaltime = _Converters.MMSStoTotalTime(CurrentGameEventDTO.Time, CurrentGameEventDTO.Period.Number);

            var plrDTO = CurrentGameEventDTO.Players.SingleOrDefault(x => x.Tag == CurrentlyFocusedTag);
            if (plrDTO == null)
                return;

            if (plrDTO.SelectionService == null)
                return;

            var selectedlist = new List<int>();
            // When the subclass asks for it, the ids of players already chosen in fields of the
            // same type as the focused field are passed to the enable call.
            if (disableSelected)
            {
                selectedlist =
	                (from result in CurrentGameEventDTO.Players
	                    where result.Player != null
	                    where result.Type == plrDTO.Type
	                    select result.Player.Id).ToList();
            }

                    // Field types not listed here leave every button disabled.
                    switch (plrDTO.Type)
                    {
                        case DuringPlayerDTOType.GA1A1:
                        case DuringPlayerDTOType.PosPart:
                        case DuringPlayerDTOType.NegPart:
                            plrDTO.SelectionService.EnableAll(selectedlist, totaltime);
                            break;
                        case DuringPlayerDTOType.PosPartGoalie:
                        case DuringPlayerDTOType.NegPartGoalie:
                            plrDTO.SelectionService.EnableAllGK(selectedlist, totaltime);
                            break;
                        case DuringPlayerDTOType.PenaltyShooter:
                            plrDTO.SelectionService.EnableAllPlayers(selectedlist, totaltime);
                            break;
                        default:
                            break;
                    }    
        }

       

		#region Postioning

        /// <summary>
        /// Passed to the team selector view as SubscribeToTeamEvent when the view is shown.
        /// </summary>
        protected virtual bool twoWayTeamSelection
        {
            get { return false; }
        }

        protected virtual Action navigateToCompleteAction
        {
            get { return null; }
        }

        protected virtual Action navigateFromCompleteAction
        {
            get { return null; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Prism waits on this callback. Any navigation away is refused until Save succeeds or
            // cancel runs.
            continuationCallback(_AllowNavigate);

        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation to its view.
            return true;
        }

        /// <summary>
        /// Runs only after the team region has switched to the empty view. The subscriptions are
        /// dropped at that point, after the subclass hook.
        /// </summary>
        void navigateFromCompleted()
        {
            if (navigateFromCompleteAction != null)
                navigateFromCompleteAction();
            unsubscribeEvents();
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {

            // Clears the team selector region. Unsubscribing is done in the callback, and all
            // selector buttons are disabled at once.
            _RegionManager.RequestNavigate(teamRegionName, "EmptyView", x => navigateFromCompleted());
            _HomePlayerSelectorService.DisableAll();
            _GuestPlayerSelectorService.DisableAll();


        }

        
        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Resets per-visit state, because the same instance is reused across navigations.
            ErrorText = string.Empty;
            _AllowSave = true;
	        _AllowNavigate = false;
            Call(() =>
            {
                // bind runs inside Call, so a failure goes through the base error handling and
                // skips every step in the success callback.
                bind(navigationContext.Parameters);
                return true;
            },
                (res) =>
                    {
                        if (navigateToCompleteAction != null)
                            navigateToCompleteAction();
                        updateInputValid();
                        subscribeEvents();
                        var parameters = new NavigationParameters();
                        // A null team gives an empty SelectedTeam value. The parameters' string
                        // form is appended to the view name as a query.
                        parameters.Add("SelectedTeam", CurrentGameEventDTO.Team.ToString());
                        parameters.Add("SubscribeToTeamEvent", twoWayTeamSelection.ToString());
                        _RegionManager.RequestNavigate(teamRegionName, new Uri("SelectTeamView" + parameters, UriKind.Relative));
                    });
                

            

            
        }

        protected virtual string forceFocusAfterTeamSelect { get { return null; } }
        protected virtual string nextElementToFocus(string currentElement) { return null; }
        
        /// <summary>
        /// The subclass's choice wins. Otherwise the result is the next enabled empty field with a
        /// higher Sort than the current one, or the first enabled empty field when the current tag
        /// is not a player field. For example, with Sort 1 filled and Sort 2 empty, the field with
        /// Sort 2 is returned. If no such field exists, focus stays on the current tag.
        /// </summary>
        private string calculateNextElement(string currentElementTag)
        {
            string nextElement = nextElementToFocus(currentElementTag);
            if (!String.IsNullOrEmpty(nextElement))
                return nextElement;

            var currentElement =
                CurrentGameEventDTO.Players.SingleOrDefault(x => x.Tag == currentElementTag);

            DuringPlayerDTO nextOne = null;
            if (currentElement != null)
                nextOne=
                    CurrentGameEventDTO.Players.Where(x => x.Enabled && x.Sort > currentElement.Sort && x.Player == null)
                                       .OrderBy(x => x.Sort)
                                       .FirstOrDefault();
            else
                nextOne = CurrentGameEventDTO.Players.Where(x => x.Enabled && x.Player == null).OrderBy(x => x.Sort).FirstOrDefault();

            
            return nextOne == null ? currentElementTag : nextOne.Tag;
        }

        void focusFirstEmptyPlayer()
        {
            // "TimeInputBox" is not a player tag, so the search starts from the first enabled
            // empty field, unless nextElementToFocus handles it.
            var currentTag = "TimeInputBox";
            SetFocus(calculateNextElement(currentTag));
        }

        void focusNextEmptyPlayer(string currentTag)
        {
            var tag = currentTag;
            var nextTag = calculateNextElement(tag);
            SetFocus(nextTag);

        }

        /// <summary>
        /// Called with the tag and text of the element that lost focus. For a player field, the
        /// typed jersey is applied through updatePlayer. For any other element, only the buttons
        /// are refreshed for the field now in focus.
        /// </summary>
        protected override void updateFocusChanged(string oldTag, string oldContent)
        {
            
            var oldplr = CurrentGameEventDTO.Players.SingleOrDefault(x => x.Tag == oldTag);
            var oldtext = oldContent;
            if (oldplr == null)
                updateButtons(disableSelectedPlayerButtons());
            else
                updatePlayer(oldplr, oldtext);            
        }
        #endregion
    }
}
