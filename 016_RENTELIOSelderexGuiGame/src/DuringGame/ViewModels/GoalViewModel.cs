/*
 * Drives the screen for entering or editing a goal event during a game. bind reads the navigation
 * parameters and builds a GoalDTO: a new one starts from the current period and clock time, and an
 * existing one is filled from the stored goal. setEvent then moves the property-change
 * subscriptions onto that DTO. Changes to the DTO and its player slots run handlers that keep the
 * participant slots, opponent goalkeeper, empty-net flag and causing-situation types in step.
 * performSave copies the DTO back into the goal model, saves it and picks the next view.
 * actionBeforeSave can first move an out-of-order new goal into a later period.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using RENTELIO.Base.Enums;
    using static RENTELIO.Base.Enums.GameEnums;
    using CausingSituation = RENTELIO.Selderex.Client.Common.CommonTypes.CausingSituation;
    using RENTELIO.Base.Extensions;
    using RENTELIO.Selderex.Client.Common.Contracts;
    using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
    using RENTELIO.Selderex.Client.Common.CommonTypes;
    using RENTELIO.Selderex.Gui.Game.DuringGame.Types;
    using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
    using RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using RENTELIO.Selderex.Types.Utility;
    using RENTELIO.Selderex.Client.Infrastructure.Base;
    using RENTELIO.Types.Infrastructure.Messages;
    using Prism.Regions;
    using Prism.Commands;
    using Prism.Events;
    using Unity;

    /// <summary>
    /// State is shared between _CurrentEvent, the model that gets saved, and CurrentEventDTO, the
    /// object the view edits. bind fills the DTO from the model, and performSave writes the DTO
    /// back onto the same model instance.
    /// </summary>
    public class GoalViewModel : DuringGameVMBase, IConfirmNavigationRequest
    {
        private readonly ILoginContext _LoginContext;
        private IGameTimeService _GameTimeService;
        /// <summary>
        /// For a new event this is a fresh Goal, and for an edited one it is the instance loaded in
        /// bind. actionBeforeSave treats a non-zero Id as an already stored event and skips the
        /// period prompt for it.
        /// </summary>
        private RENTELIO.Selderex.Client.Game.Types.Goal _CurrentEvent;
        /// <summary>
        /// performLoadPlayers uses the scoring team's service for positive participation and the
        /// other team's service for negative participation. Either service may be null, which the
        /// null-conditional calls and HasToIConnection allow for.
        /// </summary>
        private IPlayersOnIceService _HomePlayersOnIceService;
        private IPlayersOnIceService _GuestPlayersOnIceService;

        /// <summary>
        /// The home and guest services arrive as separate interface types so each side can be
        /// supplied on its own. Both are kept under their common IPlayersOnIceService type.
        /// </summary>
        public GoalViewModel(ILoginContext lc, IGameTimeService gts, IHomePlayersOnIceService homep, IGuestPlayersOnIceService guestp)
        {
            _LoginContext = lc;
            _GameTimeService = gts;
            _HomePlayersOnIceService = homep;
            _GuestPlayersOnIceService = guestp;
        }

        protected override string getEventTitle()
        {
            return "Goal for";
        }

        /// <summary>
        /// Every getter translates again on each read, so nothing is cached here.
        /// </summary>
        public string GoalScoredBy_Label { get { return Translator.Translate("G"); } }
        public string GoalScoredBy_ToolTip { get { return Translator.Translate("Goal Scored By"); } }

        public string Assistant1_Label { get { return Translator.Translate("A1"); } }
        public string Assistant1_ToolTip { get { return Translator.Translate("Assistant 1"); } }

        public string Assistant2_Label { get { return Translator.Translate("A2"); } }
        public string Assistant2_ToolTip { get { return Translator.Translate("Assistant 2"); } }

        public string GameSituation_Label { get { return Translator.Translate("GS"); } }
        public string GameSituation_ToolTip { get { return Translator.Translate("Game Situation"); } }

        public string EmptyNetGoal_Label { get { return Translator.Translate("ENG"); } }
        public string EmptyNetGoal_ToolTip { get { return Translator.Translate("Empty Net Goal"); } }

        public string AwardedGoal_Label { get { return Translator.Translate("AWD"); } }
        public string AwardedGoal_ToolTip { get { return Translator.Translate("Awarded Goal"); } }

        public string DelayedPenalty_Label { get { return Translator.Translate("Calling of Penalty"); } }
        public string DelayedPenalty_ToolTip { get { return Translator.Translate("Goal scored during calling of penalty"); } }

        public string PosPart_Label { get { return Translator.Translate("Positive Participation"); } }
        public string NegPart_Label { get { return Translator.Translate("Negative Participation"); } }

        public string OGK_Label { get { return Translator.Translate("OGK"); } }
        public string OGK_ToolTip { get { return Translator.Translate("Opponent Goalkeeper"); } }

        public string GoalShotType_Label { get { return Translator.Translate("Goal Shot Type"); } }
        public string CausingSituation_Label { get { return Translator.Translate("Causing Situation"); } }
        public string CausingSituationType_Label { get { return Translator.Translate("Type"); } }
        public string CausingSituationType_ToolTip { get { return Translator.Translate("Causing Situation Type"); } }

        public string LoadPlayers_Tooltip { get { return Translator.Translate("Load positive and negative participation from TimeOnIceclient"); } }
        /// <summary>
        /// PP2 and SH2 are left out of the selectable situations. updatePlrBoxEnabled still handles
        /// them, because setGKandGS can set them from _PenaltyService. The command is created here,
        /// so PerformLoadPlayersCommand stays null until PerformInit has run.
        /// </summary>
        protected override void PerformInit()
        {
            GameSituations = 
                _GameEventService.GameSituations
                .Where(x => x != GameSituation.PP2 && x != GameSituation.SH2)
                .ToList();
            GoalShotTypes = _GameEventService.GoalShotTypes;
            CausingSituations = _GameEventService.CausingSituations;

            subscribeCommands();
        }

        /// <summary>
        /// setFirstEmptyPos checks this value against Penalty. Because it is Goal, players with
        /// HasGM are never placed automatically on this screen.
        /// </summary>
        protected override EventType? ThisEventType
        {
            get { return EventType.Goal; }
        }

        #region Player Commands
        public DelegateCommand PerformLoadPlayersCommand { get; set; }

        private void subscribeCommands()
        {
            PerformLoadPlayersCommand = new DelegateCommand(
                performLoadPlayers);
        }

        /// <summary>
        /// The two Call invocations are independent, and each has a fetch function and a handler
        /// for the fetched list. Both query the event's period number and its parsed time.
        /// Team.Value and the parsed time's Value need a team and a parseable time, so the command
        /// only makes sense once both are set.
        /// </summary>
        private void performLoadPlayers()
        {
            Call(
                () =>
                {
                    // If the scoring team is Home, the home service supplies the positive
                    // participants.
                    var plrsonice2 = CurrentEventDTO.Team.Value == HomeGuest.Home ? _HomePlayersOnIceService : _GuestPlayersOnIceService;
                    return plrsonice2?.GetPlayersOnIce(CurrentEventDTO.Period.Number, CurrentEventDTO.Time.ParseRENTELIOGameTime().Value, EventType.Goal);
                },
                (res) =>
                {
                    // A null result means there is no service or no list, and the slots are left
                    // as they are.
                    if (res == null)
                    {
                        return;
                    }

                    // Players already in the list are skipped. Each new player takes the first
                    // enabled empty slot. Once no such slot is left, FirstOrDefault returns null
                    // and the remaining players are not placed.
                    foreach (var plr in res)
                    {
                        // if not already exist in list: add under first empty position
                        if (!CurrentEventDTO.PositiveParticipant.Any(x => (x.Player != null) && (x.Player.Id == plr.Id)))
                        {
                            DuringPlayerDTO ppplr = CurrentEventDTO.PositiveParticipant.FirstOrDefault(x => x.Player == null && x.Enabled);
                            ppplr?.SetPlayer(plr.Id, false);
                        }
                    }
                });

            Call(
                () =>
                {
                    // This mapping is the reverse of the first call: a Home goal takes its
                    // negative participants from the guest service.
                    var plrsonice2 = CurrentEventDTO.Team.Value == HomeGuest.Home ? _GuestPlayersOnIceService : _HomePlayersOnIceService;
                    return plrsonice2?.GetPlayersOnIce(CurrentEventDTO.Period.Number, CurrentEventDTO.Time.ParseRENTELIOGameTime().Value, EventType.Goal);
                },
                (res) =>
                {
                    if (res == null)
                    {
                        return;
                    }

                    foreach (var plr in res)
                    {
                        // if not already exist in list: add under first empty position
                        if (!CurrentEventDTO.NegativeParticipant.Any(x => (x.Player != null) && (x.Player.Id == plr.Id)))
                        {
                            DuringPlayerDTO ppplr = CurrentEventDTO.NegativeParticipant.FirstOrDefault(x => x.Player == null && x.Enabled);
                            ppplr?.SetPlayer(plr.Id, false);
                        }
                    }
                });
        }

        #endregion

        #region Event subscription
        /// <summary>
        /// The DTO and every entry of Players feed CurrentEventDTO_PropertyChanged, where player
        /// entries are told apart by the sender's Tag. A null DTO means nothing has been bound yet.
        /// </summary>
        private void subscribePropChanged()
        {
            if (CurrentEventDTO == null)
            {
                return;
            }
            CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.Players.ForEach(x => x.PropertyChanged += CurrentEventDTO_PropertyChanged);
            CurrentEventDTO.PositiveParticipant.ForEach(x => x.PropertyChanged += PosPart_PropertyChanged);
            CurrentEventDTO.NegativeParticipant.ForEach(x => x.PropertyChanged += NegPart_PropertyChanged);
        }

        /// <summary>
        /// This must detach from the same instance that was subscribed. That is why bind and
        /// setEvent call it before CurrentEventDTO is replaced; otherwise the old DTO would keep
        /// raising into this view model.
        /// </summary>
        private void unsubscribePropChanged()
        {
            if (CurrentEventDTO == null)
            {
                return;
            }
            CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.Players.ForEach(x => x.PropertyChanged -= CurrentEventDTO_PropertyChanged);
            CurrentEventDTO.PositiveParticipant.ForEach(x => x.PropertyChanged -= PosPart_PropertyChanged);
            CurrentEventDTO.NegativeParticipant.ForEach(x => x.PropertyChanged -= NegPart_PropertyChanged);
        }
        #endregion
        #region Properties
        /// <summary>
        /// The as-cast gives null when the base holds an event that is not a GoalDTO. Callers such
        /// as subscribePropChanged and getInputValid check for that.
        /// </summary>
        public GoalDTO CurrentEventDTO
        {
            get
            {
                return CurrentGameEventDTO as GoalDTO;
            }
            private set
            {
                CurrentGameEventDTO = value;
                RaisePropertyChanged(() => CurrentEventDTO);
            }
        }
        #endregion
        #region Binding
        /// <summary>
        /// The order matters: detach from the old DTO, swap it, then attach to the new one.
        /// PeriodEnabled follows the user's CanUpdatePublishGames right. HasToIConnection is raised
        /// by hand because it is computed and has no setter.
        /// </summary>
        private void setEvent(GoalDTO ev)
        {
            unsubscribePropChanged();
            CurrentEventDTO = ev;
            PeriodEnabled = _LoginContext.User.CanUpdatePublishGames;
            subscribePropChanged();
            RaisePropertyChanged(() => HasToIConnection);
        }

        /// <summary>
        /// This needs _CurrentEvent to be loaded and every slot's SelectionService to be set, which
        /// bind does first with updateElementListSelectionServices. GoalScoredBy is read without a
        /// HasValue check, unlike the optional assistants and goalkeeper.
        /// </summary>
        private void createEventSpecificDTO(GoalDTO eventdto)
        {
            eventdto.GoalScoredBy.Player = eventdto.GoalScoredBy.SelectionService.GetPlayer(_CurrentEvent.GoalScoredBy);
            if (_CurrentEvent.Assistant1.HasValue)
            {
                eventdto.Assistant1.Player = eventdto.Assistant1.SelectionService.GetPlayer(_CurrentEvent.Assistant1.Value);
            }

            if (_CurrentEvent.Assistant2.HasValue)
            {
                eventdto.Assistant2.Player = eventdto.Assistant2.SelectionService.GetPlayer(_CurrentEvent.Assistant2.Value);
            }

            if (_CurrentEvent.OpponentGoalKeeper.HasValue)
            {
                eventdto.OpponentGoalKeeper.Player = eventdto.OpponentGoalKeeper.SelectionService.GetPlayer(_CurrentEvent.OpponentGoalKeeper.Value);
            }

            // Stored ids go into slots 0, 1, 2 and so on in stored order. An id beyond the last
            // slot meets a null from ElementAtOrDefault and is left out.
            int i = 0;
            foreach (int id in _CurrentEvent.PositiveParticipant)
            {
                DuringPlayerDTO pos = eventdto.PositiveParticipant.ElementAtOrDefault(i++);
                if (pos != null)
                {
                    pos.Player = pos.SelectionService.GetPlayer(id);
                }
            }

            // On a normal goal, negative slot 0 holds the opponent goalkeeper, as copyOGK does
            // during editing. Example: OGK 17 and negatives [4, 17, 9] give 17 in slot 0, then 4
            // and 9 in slots 1 and 2, because the filter drops 17. If OpponentGoalKeeper has no
            // value, the lifted comparison keeps every id.
            i = 0;
            if (!_CurrentEvent.EmptyNetGoal)
            {
                if (_CurrentEvent.OpponentGoalKeeper.HasValue)
                {
                    DuringPlayerDTO ogk = eventdto.NegativeParticipant.ElementAtOrDefault(i++);
                    if (ogk != null)
                    {
                        ogk.Player = ogk.SelectionService.GetPlayer(_CurrentEvent.OpponentGoalKeeper.Value);
                    }
                }
            }
            foreach (int id in _CurrentEvent.NegativeParticipant.Where(x => x != _CurrentEvent.OpponentGoalKeeper))
            {
                DuringPlayerDTO neg = eventdto.NegativeParticipant.ElementAtOrDefault(i++);
                if (neg != null)
                {
                    neg.Player = neg.SelectionService.GetPlayer(id);
                }
            }

            // The flags are set while the DTO is not yet subscribed, since bind calls setEvent
            // afterwards. Loading them therefore does not trigger ENG_PropertyChanged or
            // AWD_PropertyChanged, which would clear assistants or look up goalkeepers.
            eventdto.AwardedGoal = _CurrentEvent.AwardedGoal;
            eventdto.EmptyNetGoal = _CurrentEvent.EmptyNetGoal;
            eventdto.DelayedPenaltyGoal = _CurrentEvent.DelayedPenaltyGoal;
            eventdto.CausingSituationId = _CurrentEvent.CausingSituationId;
            eventdto.CausingSituationTypeId = _CurrentEvent.CausingSituationTypeId;
            eventdto.GoalShotTypeId = _CurrentEvent.GoalShotTypeId;
            eventdto.GameSituation = _CurrentEvent.GameSituation;
        }

        /// <summary>
        /// All parameters are read as strings, and a missing key gives null. An empty or missing
        /// SelectedEventId means a new goal.
        /// </summary>
        protected override void bind(NavigationParameters navigationQuery)
        {
            string selectedEventId = navigationQuery["SelectedEventId"] as string;
            string isDelayedPenalty = navigationQuery["IsDelayedPenalty"] as string;
            string isDelayedPenaltyHome = navigationQuery["IsDelayedPenaltyHome"] as string;
            // Detach first so that nothing the build steps change reaches the handlers of the
            // previous DTO.
            unsubscribePropChanged();
            bindPeriods(false);
            GoalDTO ev = new GoalDTO();
            NewEvent = selectedEventId.IsNullOrEmpty();
            if (NewEvent)
            {
                // Without a game clock the time box starts invalid, and the user must type the
                // time before the form can validate.
                _CurrentEvent = new RENTELIO.Selderex.Client.Game.Types.Goal();
                ev.Period = getCurrentPeriod();
                if (_GameTimeService.GameClockExists)
                {
                    ev.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(true);
                    TimeValid = true;
                }
                else
                {
                    TimeValid = false;
                }

                // Both delayed-penalty parameters must be present. "True" for IsDelayedPenaltyHome
                // gives the goal to Guest and "False" to Home. Convert.ToBoolean raises
                // FormatException on any other text.
                if (!isDelayedPenalty.IsNullOrEmpty() && !isDelayedPenaltyHome.IsNullOrEmpty())
                {
                    ev.Team = Convert.ToBoolean(isDelayedPenaltyHome) ? HomeGuest.Guest : HomeGuest.Home;
                    ev.DelayedPenaltyGoal = true;
                }

                updateElementListSelectionServices(ev);
            }
            else
            {
                // Convert.ToInt32 raises FormatException on a non-numeric id. The as-cast leaves
                // _CurrentEvent null when the stored event is not a Goal. Base fields come first,
                // then selection services, then the goal-specific players, which need those
                // services.
                int eventid = Convert.ToInt32(selectedEventId);
                _CurrentEvent = _GameEventService.Get(eventid) as RENTELIO.Selderex.Client.Game.Types.Goal;
                createBaseGameEventDTO(_CurrentEvent, ev);
                TimeValid = true;
                updateElementListSelectionServices(ev);
                createEventSpecificDTO(ev);
            }
            // Subscribing happens only after every value is set; the later updates then run on the
            // bound DTO. updatePlrBoxEnabled runs last and can clear loaded players. For example,
            // a stored PP1 goal loses whatever sat in negative slot 5.
            setEvent(ev);
            updateInputValid();
            RaisePropertyChanged(() => IsCurrentPeriod);
            updateCausingSituationType();
            updatePlrBoxEnabled();
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Runs only for a valid new event, while the game is not past InProgress, and when a later
        /// period already exists than the current one.
        /// </summary>
        protected override void actionBeforeSave()
        {
            // Invalid input skips the prompt, because performSave will refuse it anyway.
            if (!InputValid)
            {
                return;
            }

            // confirm go to new period when event is new and not latest
            if (_CurrentEvent != null && _CurrentEvent.Id != 0)
            {
                return;
            }

            // A missing status does not stop the prompt; only a status ordered after InProgress
            // does.
            if (_GameInformationService.CurrentGameStatus.HasValue)
            {
                if (_GameInformationService.CurrentGameStatus.Value > GameStatus.InProgress)
                {
                    return;
                }
            }

            if (_IntermissionService.GetLastAvailablePeriod().Number == _IntermissionService.CurrentPeriod.Number)
            {
                return;
            }

            // res stays null unless the dialog is shown, and null ends the method below. The
            // prompt needs three things: the time is not the latest in its period, there is no
            // game clock, and the last period lies beyond the next one. Example: current 1, last 3
            // gives intermissionperiod 2, and 3 > 2 asks. With last 2 there is no prompt, even
            // though the check above passed.
            YesNoCancelResult? res = null;
            // confirm user that new event should be registered in latest, future period
            int currenttime = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
            int eventperiod = CurrentEventDTO.Period.Number;
            Period lastperiod = _IntermissionService.GetLastAvailablePeriod();
            // This is the number of the period right after the current one, the target offered in
            // the message.
            int intermissionperiod = _IntermissionService.CurrentPeriod.Number + 1;
            if (lastperiod != null && !_GameEventService.IsLatestEventTime(eventperiod, currenttime))
            {
                if (!_GameTimeService.GameClockExists)
                {
                    if (lastperiod.Number > intermissionperiod)
                    {
                        string message = $"The entered game time is before the last registered event in this period.\nDo you wish to switch to period {intermissionperiod} and register the new event there instead? (Don't forget to update period statistics!";
                        res = MessageBoxService.Confirm(message);
                    }
                }
            }

            if (!res.HasValue)
            {
                return;
            }
            if (res.Value != YesNoCancelResult.Yes)
            {
                return;
            }
            // Only a Yes answer gets here. The current period is ended if it is still running, the
            // service moves on, and the new period is marked InProgress. Assigning the DTO's
            // Period raises the subscribed handler, which runs Period_PropertyChanged.
            if (_IntermissionService.CurrentPeriod.Status == PeriodStatus.InProgress)
            {
                _IntermissionService.SetCurrentPeriodStatus(PeriodStatus.Ended);
            }
            _IntermissionService.SetNextPeriod();
            _IntermissionService.SetCurrentPeriodStatus(PeriodStatus.InProgress);
            CurrentEventDTO.Period = _IntermissionService.CurrentPeriod;
        }

        protected override Uri performSave()
        {
            // The method must produce a Uri, so invalid input stops it with an exception instead
            // of a return value.
            if (!InputValid)
            {
                throw new MessageException("Please enter all required fields.");
            }

            // save time in seconds
            int time = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
            _CurrentEvent.TimeInPeriod = time;
            _CurrentEvent.PeriodNumber = CurrentEventDTO.Period.Number;
            // Any Team other than Home maps to the guest team, including an unset Team.
            _CurrentEvent.Team = CurrentEventDTO.Team == HomeGuest.Home ? _HomeTeamService.Team : _GuestTeamService.Team;
            // GoalScoredBy.Player is non-null here because getInputValid requires it. The
            // assistants and the goalkeeper may be null and are stored as null ids.
            _CurrentEvent.GoalScoredBy = CurrentEventDTO.GoalScoredBy.Player.Id;
            _CurrentEvent.Assistant1 = CurrentEventDTO.Assistant1.Player?.Id;
            _CurrentEvent.Assistant2 = CurrentEventDTO.Assistant2.Player?.Id;
            _CurrentEvent.OpponentGoalKeeper = CurrentEventDTO.OpponentGoalKeeper.Player?.Id;
            _CurrentEvent.GameSituation = CurrentEventDTO.GameSituation;
            _CurrentEvent.EmptyNetGoal = CurrentEventDTO.EmptyNetGoal;
            _CurrentEvent.AwardedGoal = CurrentEventDTO.AwardedGoal;
            _CurrentEvent.DelayedPenaltyGoal = CurrentEventDTO.DelayedPenaltyGoal;
            // Both participant lists are rebuilt from filled slots only, sorted by JerseyNumber
            // rather than slot position. On a normal goal, the goalkeeper mirrored in negative
            // slot 0 is saved among the negatives. createEventSpecificDTO filters it out again
            // when the goal is reloaded.
            _CurrentEvent.PositiveParticipant = new System.Collections.Generic.List<int>(); 
            var players = from x in CurrentEventDTO.PositiveParticipant
                          where x.Player != null
                          orderby x.Player.JerseyNumber
                          select x.Player.Id;
            _CurrentEvent.PositiveParticipant.AddRange(players);
            _CurrentEvent.NegativeParticipant = new System.Collections.Generic.List<int>(); 
            var playersneg = from x in CurrentEventDTO.NegativeParticipant
                          where x.Player != null
                          orderby x.Player.JerseyNumber
                          select x.Player.Id;
            _CurrentEvent.NegativeParticipant.AddRange(playersneg);
            _CurrentEvent.GoalShotTypeId = CurrentEventDTO.GoalShotTypeId;
            _CurrentEvent.CausingSituationId = CurrentEventDTO.CausingSituationId;
            _CurrentEvent.CausingSituationTypeId = CurrentEventDTO.CausingSituationTypeId;
            _GameEventService.Save(_CurrentEvent);

            // if penalties exist with time >= goaltime, take first one and go t periodview
            NavigationParameters param = new NavigationParameters();
            // This view is the target unless a penalty has to be handled.
            string viewname = "SelectEventView";
            // gametime counts across periods, while time counts within the period. The penalty
            // service is given the allowing side, and the game-situation lookup is given the
            // attacking side. If a penalty is found, PenaltyView opens it with the goal's total
            // time.
            if (_PenaltyService.GSAffectingPenaltiesExists(time, CurrentEventDTO.Period.Number))
            {
                int gametime = _Converters.MMSStoTotalTime(CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
                int? penaltyid = _Container.Resolve<RENTELIO.Selderex.Client.Game.Contracts.IPenaltyService>().PenaltyToEndAfterGoal(gametime, CurrentEventDTO.AllowingIsHome);

                if (penaltyid.HasValue)
                {
                    param.Add("SelectedEventId", penaltyid.Value.ToString());
                    param.Add("CurrentGameTimeSeconds", gametime.ToString());
                    viewname = "PenaltyView";
                }
                else
                {
                    // No penalty ends after the goal. For a new goal in PP1 or PP2, the select
                    // view is told which team, from NegTeam, still has unended penalties.
                    var gs = _PenaltyService.GetGameSituation(gametime, CurrentEventDTO.AttackingIsHome);
                    // remind user - if new penalty in gamesituation
                    if (NewEvent)
                    {
                        if (gs == GameSituation.PP1 || gs == GameSituation.PP2)
                        {
                            param.Add("TeamWithUnendedPenalties", CurrentEventDTO.NegTeam(_Container).Name);
                            param.Add("HasUnendedPenalties", true.ToString());
                        }
                    }
                }
            }

            // next view
            return new Uri($"{viewname}{param}", UriKind.Relative);
        }
        #endregion
        #region Utility
        /// <summary>
        /// The player is cleared as well, because performSave stores every slot that has a player,
        /// whether it is enabled or not.
        /// </summary>
        private void disableAndClear(DuringPlayerDTO gp)
        {
            gp.Enabled = false;
            gp.Player = null;
        }

        /// <summary>
        /// Every slot is re-enabled first so that switching situations does not keep earlier
        /// disables. Players cleared before are not brought back. PP1 clears negative slot 5, PP2
        /// clears negative slots 4 and 5, SH1 clears positive slot 5, and SH2 clears positive slots
        /// 4 and 5. Each list therefore needs at least six slots.
        /// </summary>
        private void updatePlrBoxEnabled()
        {
            // disable/enable according to gamesituation
            CurrentEventDTO.PositiveParticipant.ForEach(x => x.Enabled = true);
            CurrentEventDTO.NegativeParticipant.ForEach(x => x.Enabled = true);

            // An awarded goal disables both assistants. An empty-net goal disables the goalkeeper
            // box and frees negative slot 0 for a skater.
            CurrentEventDTO.Assistant1.Enabled = !CurrentEventDTO.AwardedGoal;
            CurrentEventDTO.Assistant2.Enabled = !CurrentEventDTO.AwardedGoal;
            CurrentEventDTO.OpponentGoalKeeper.Enabled = !CurrentEventDTO.EmptyNetGoal;
            CurrentEventDTO.NegativeParticipant[0].Enabled = CurrentEventDTO.EmptyNetGoal;
            
            switch (CurrentEventDTO.GameSituation)
            {
                default: return;
                case GameSituation.PP1:
                    disableAndClear(CurrentEventDTO.NegativeParticipant[5]);
                    break;
                case GameSituation.PP2:
                    disableAndClear(CurrentEventDTO.NegativeParticipant[4]);
                    disableAndClear(CurrentEventDTO.NegativeParticipant[5]);
                    break;
                case GameSituation.SH1:
                    disableAndClear(CurrentEventDTO.PositiveParticipant[5]);
                    break;
                case GameSituation.SH2:
                    disableAndClear(CurrentEventDTO.PositiveParticipant[4]);
                    disableAndClear(CurrentEventDTO.PositiveParticipant[5]);
                    break;
            }
        }
        #endregion

        #region copy und colour
        /// <summary>
        /// Both lists are checked, so a player can never sit on both sides at once.
        /// </summary>
        private bool playerParticipantExist(int playerid)
        {
            bool exists =
                CurrentEventDTO.PositiveParticipant.Any(x => (x.Player != null) && (x.Player.Id == playerid)) ||
                CurrentEventDTO.NegativeParticipant.Any(x => (x.Player != null) && (x.Player.Id == playerid));
            return exists;
        }
        /// <summary>
        /// Only positive participation is filled. The method does nothing for a null player, when
        /// there is no enabled empty slot, when the player is already listed, or when HasGM is set
        /// on a non-Penalty event.
        /// </summary>
        private void setFirstEmptyPos(SelectedPlayer player)
        {
            if (player == null)
            {
                return;
            }

            DuringPlayerDTO plr = CurrentEventDTO.PositiveParticipant.FirstOrDefault(x => x.Enabled && x.Player == null);
            if (plr == null)
            {
                return;
            }

            if (playerParticipantExist(player.Id))
            {
                return;
            }

            if (player.HasGM)
            {
                if (ThisEventType.HasValue)
                {
                    if (ThisEventType.Value != EventType.Penalty)
                    {
                        return;
                    }
                }
            }
            plr.Player = player;
        }
        /// <summary>
        /// On an empty-net goal the goalkeeper and its mirrored slot 0 are cleared. Otherwise, once
        /// a team and a valid time exist, the opposing side's goalkeeper at that time is looked up
        /// again.
        /// </summary>
        private void clearOrSetOGK()
        {
            if (CurrentEventDTO.EmptyNetGoal)
            {
                CurrentEventDTO.NegativeParticipant[0].Player = null;
                CurrentEventDTO.OpponentGoalKeeper.Player = null;
            }
            else if (TeamSelected && TimeValid)
            {
                int timeinperiod = _Converters.MMSSToTimeInPeriod(CurrentGameEventDTO.Time, CurrentGameEventDTO.Period);
                CurrentEventDTO.OpponentGoalKeeper.Player = CurrentEventDTO.NegSelectorService(_Container).GetCurrentGK(timeinperiod, CurrentEventDTO.Period.Number);
            }
        }

        /// <summary>
        /// The mirror also copies null, so clearing the goalkeeper empties slot 0.
        /// </summary>
        private void copyOGK()
        {
            CurrentEventDTO.NegativeParticipant[0].Player = CurrentEventDTO.OpponentGoalKeeper.Player;
        }

        /// <summary>
        /// This does nothing unless the participation setup makes scorer and assistants default
        /// participants. Single raises an exception if no entry, or more than one entry, has the
        /// tag.
        /// </summary>
        private void copyGoalPlayer(string tag)
        {
            if (!_GameEventService.ParticipationSetup.ScorerAndAssistantDefault)
            {
                return;
            }

            DuringPlayerDTO gspdto = CurrentEventDTO.Players.Single(x => x.Tag == tag);
            if (gspdto.Player == null)
            {
                return;
            }
            setFirstEmptyPos(gspdto.Player);
        }

        /// <summary>
        /// This runs each time the time becomes valid. teamid.Value needs a team, and the exception
        /// it raises without one is passed to HandleException like any other failure here. The game
        /// situation is set first, so its slot disabling happens before the own goalkeeper is
        /// placed.
        /// </summary>
        private void setGKandGS()
        {
            try
            {
                int? teamid = CurrentGameEventDTO.PosTeamId(_Container);
                int teamidVal = teamid.Value;
                int totaltimeseconds = _Converters.MMSStoTotalTime(CurrentGameEventDTO.Time, CurrentGameEventDTO.Period);
                int timeinp = _Converters.MMSSToTimeInPeriod(CurrentGameEventDTO.Time, CurrentGameEventDTO.Period);

                CurrentEventDTO.GameSituation = _PenaltyService.GetGameSituation(totaltimeseconds, CurrentEventDTO.Team == HomeGuest.Home);

                SelectedPlayer gk = CurrentEventDTO.PosSelectorService(_Container).GetCurrentGK(timeinp, CurrentGameEventDTO.Period.Number);
                if (gk != null)
                {
                    if (!playerParticipantExist(gk.Id))
                    {
                        setFirstEmptyPos(gk);
                    }
                }

                // When no opposing goalkeeper is found, the goal becomes empty-net. This method
                // only ever sets the flag; it never resets it to false.
                CurrentEventDTO.OpponentGoalKeeper.Player = CurrentEventDTO.NegSelectorService(_Container).GetCurrentGK(timeinp, CurrentGameEventDTO.Period.Number);
                if (CurrentEventDTO.OpponentGoalKeeper.Player == null)
                {
                    CurrentEventDTO.EmptyNetGoal = true;
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        private void OGK_PropertyChanged()
        {
            copyOGK();
        }

        private void GameSituation_PropertyChanged()
        {
            updatePlrBoxEnabled();
        }

        /// <summary>
        /// The order matters: refresh enabled slots, then clear or look up the goalkeeper, then
        /// revalidate, because the goalkeeper requirement depends on the flag.
        /// </summary>
        private void ENG_PropertyChanged()
        {
            updatePlrBoxEnabled();
            clearOrSetOGK();
            updateInputValid();
        }

        /// <summary>
        /// The assistants are cleared whether the flag was turned on or off.
        /// </summary>
        private void AWD_PropertyChanged()
        {
            updatePlrBoxEnabled();
            CurrentEventDTO.Assistant1.Player = null;
            CurrentEventDTO.Assistant2.Player = null;
        }

        /// <summary>
        /// Tags other than these four are ignored.
        /// </summary>
        private void Player_PropertyChanged(string tag)
        {
            switch (tag)
            {
                case "GoalScoredBy":
                case "Assistant1":
                case "Assistant2":
                    copyGoalPlayer(tag);
                    break;
                case "OGK":
                    OGK_PropertyChanged();
                    break;
            }
        }

        private void CausingSituation_PropertyChanged()
        {
            updateCausingSituationType();
        }
        #endregion

        #region prop changed handlers

        /// <summary>
        /// The action recomputes the game situation and goalkeepers, then publishes the time-set
        /// event for a goal.
        /// </summary>
        protected override Action TimeValidAction
        { get { return () => { setGKandGS(); publishTimeSetEvent(EventType.Goal); }; } }

        /// <summary>
        /// Property names are taken from expressions, so they follow renames of the DTO members.
        /// The last branch matches a "Player" change, which comes from a Players entry, since only
        /// those and the DTO use this handler.
        /// </summary>
        protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Time))
            {
                Time_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Period))
            {
                Period_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.GameSituation))
            {
                GameSituation_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.EmptyNetGoal))
            {
                ENG_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.AwardedGoal))
            {
                AWD_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.CausingSituationId))
            {
                CausingSituation_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Players.First().Player))
            {
                DuringPlayerDTO dpdto = sender as DuringPlayerDTO;
                Player_PropertyChanged(dpdto.Tag);
            }
        }

        private void PosPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // just for enabling for delete of player!!!
        }

        private void NegPart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // just for enabling for delete of player!!!
        }
        #endregion

        /// <summary>
        /// This is true when either service exists and uses players on ice. It has no setter, so
        /// setEvent raises its change.
        /// </summary>
        public bool HasToIConnection
        {
            get
            {
                return (_HomePlayersOnIceService != null && _HomePlayersOnIceService.UsePlayersOnIce) || 
                       (_GuestPlayersOnIceService != null && _GuestPlayersOnIceService.UsePlayersOnIce);
            }
        }

        /// <summary>
        /// This is always true for a new goal. An edited goal must be in the intermission service's
        /// current period.
        /// </summary>
        public bool IsCurrentPeriod
        {
            get
            {
                return NewEvent || (CurrentEventDTO != null && CurrentEventDTO.Period != null
                    && CurrentEventDTO.Period.Number == _IntermissionService.CurrentPeriod.Number);
            }
        }

        /// <summary>
        /// Team and assistants are not checked. A goal is valid with a valid time, a period, a
        /// scorer, and an opposing goalkeeper unless it is empty-net.
        /// </summary>
        protected override bool getInputValid()
        {
            if (!TimeValid)
            {
                return false;
            }

            if (CurrentEventDTO == null)
            {
                return false;
            }

            if (CurrentEventDTO.Period == null)
            {
                return false;
            }

            if (CurrentEventDTO.GoalScoredBy.Player == null)
            {
                return false;
            }

            if (!CurrentEventDTO.EmptyNetGoal && CurrentEventDTO.OpponentGoalKeeper.Player == null)
            {
                return false;
            }

            return true;
        }

        private bool _PeriodEnabled;
        public bool PeriodEnabled
        {
            get
            {
                return _PeriodEnabled;
            }
            set
            {
                // The equality guard stops repeated notifications when the same value is set
                // again.
                if (_PeriodEnabled == value)
                {
                    return;
                }
                _PeriodEnabled = value;
                RaisePropertyChanged(() => PeriodEnabled);
            }
        }

        private IList<GameSituation> _GameSituations;
        public IList<GameSituation> GameSituations
        {
            get
            {
                return _GameSituations;
            }
            set
            {
                // This compares references, so assigning a new list with the same items still
                // notifies.
                if (_GameSituations == value)
                {
                    return;
                }
                _GameSituations = value;
                RaisePropertyChanged(() => GameSituations);
            }
        }

        /// <summary>
        /// The value is read live from the setup and no change is raised for it.
        /// </summary>
        public bool UseGoalShotTypes
        {
            get
            {
                return _GameEventService.GoalShotTypeSetup.Use;
            }
        }

        private IList<GoalShotType> _GoalShotTypes;
        public IList<GoalShotType> GoalShotTypes
        {
            get
            {
                return _GoalShotTypes;
            }
            set
            {
                if (_GoalShotTypes == value)
                {
                    return;
                }
                _GoalShotTypes = value;
                RaisePropertyChanged(() => GoalShotTypes);
            }
        }

        public bool UseCausingSituations
        {
            get
            {
                return _GameEventService.CausingSituationSetup.Use;
            }
        }

        private IList<CausingSituation> _CausingSituations;
        public IList<CausingSituation> CausingSituations
        {
            get
            {
                return _CausingSituations;
            }
            set
            {
                if (_CausingSituations == value)
                {
                    return;
                }
                _CausingSituations = value;
                RaisePropertyChanged(() => CausingSituations);
            }
        }

        /// <summary>
        /// When editing a valid stored goal, focus jumps from the time box straight to the OK
        /// button.
        /// </summary>
        protected override string nextElementToFocus(string currentElement)
        {
            if (currentElement == "TimeInputBox" && !NewEvent && InputValid)
            {
                return "OKButton";
            }

            return base.nextElementToFocus(currentElement);
        }

        private IList<CausingSituationType> _CausingSituationTypes;
        public IList<CausingSituationType> CausingSituationTypes
        {
            get
            {
                return _CausingSituationTypes;
            }
            set
            {
                if (_CausingSituationTypes == value)
                {
                    return;
                }
                _CausingSituationTypes = value;
                RaisePropertyChanged(() => CausingSituationTypes);
            }
        }

        private bool _CausingSituationTypesVisible;
        public bool CausingSituationTypesVisible
        {
            get
            {
                return _CausingSituationTypesVisible;
            }
            set
            {
                if (_CausingSituationTypesVisible == value)
                {
                    return;
                }
                _CausingSituationTypesVisible = value;
                RaisePropertyChanged(() => CausingSituationTypesVisible);
            }
        }

        /// <summary>
        /// SingleOrDefault raises an exception if two situations share the id. The type list is set
        /// even when it is hidden because the feature is off or the list is empty.
        /// </summary>
        private void updateCausingSituationType()
        {
            CausingSituation cs = _GameEventService.CausingSituations.SingleOrDefault(x => x.Id == CurrentEventDTO.CausingSituationId);
            if (cs == null)
            {
                CausingSituationTypesVisible = false;
                CausingSituationTypes = null;
            }
            else
            {
                CausingSituationTypesVisible = cs.Types.Count > 0 && UseCausingSituations;
                CausingSituationTypes = cs.Types;
            }
        }

        protected override bool disableSelectedPlayerButtons()
        {
            return true;
        }

        protected override string teamRegionName
        {
            get { return "GoalTeamRegion"; }
        }
    }
}
