/*
 * Backs a dialog for editing one recorded game action. The caller hands in the action through
 * SetAction and the hosting window through setWindow. The view model then loads lookup lists,
 * hooks the PropertyChanged events of the action and its ShotInfo, and raises visibility flags
 * that depend on the action type and period. A type change rebinds the opposing goalkeeper list. A
 * valid game-time change prefills opponent goals and game situation and opens a player selector in
 * the EditShotSelectPlayerRegion, whose choice returns through SelectPlayerCommand. Saving runs
 * ValidateSave, where the first failed check throws a MessageException, and then the shot service
 * deletes and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Unity;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Utility;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Constants;
using RENTELIO.Selderex.Gui.Shots.Registered.Views;
using RENTELIO.Selderex.Gui.Shots.Utility;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using ActionBase = RENTELIO.Selderex.Client.Shots.Types.ActionBase;
using ActionType = RENTELIO.Selderex.Client.Shots.Types.ActionType;
using IPlayerSelectorService = RENTELIO.Selderex.Client.Shots.Contracts.IPlayerSelectorService;

namespace RENTELIO.Selderex.Gui.Shots.Registered.ViewModels
{
    public class EditShotVM : DialogVMBase, INavigationAware
    {
        private IUnityContainer _Container;
        public IRegionManager _RegionManager;
        private IIntermissionService _IntermissionService;
        private ISelectTeamService _SelectTeamService;
        private IShotService _ShotService;
        private IShotsDialogService _DialogService;
        private IPlayerSelectorService _PlayerSelectorService;
        private IInfoClient _InfoClient;
        private IEventAggregator _EventAggregator;
        private IPlayersOnIceService _PlayersOnIceService;
        
        private Window _currentWindow;

        public DelegateCommand OpenGoalKeeperPositionPopupCommand { get; private set; }

        public DelegateCommand<SelectedPlayer> SelectPlayerCommand { get; private set; }
        public DelegateCommand<string> IncreaseCommand { get; private set; }

        /// <summary>
        /// Only the injected services are stored directly. The info client and event aggregator
        /// come from the container, and the players-on-ice service is picked to match the client's
        /// own side, home or guest.
        /// </summary>
        public EditShotVM(IUnityContainer c, IRegionManager rm, IIntermissionService iis, ISelectTeamService sts,
            IShotService shs, IShotsDialogService sds)
        {
            _Container = c;
            _RegionManager = rm;
            _IntermissionService = iis;
            _SelectTeamService = sts;
            _ShotService = shs;
            _DialogService = sds;

            _InfoClient = c.Resolve < IInfoClient>();
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            
            SelectPlayerCommand = new DelegateCommand<SelectedPlayer>(performSelectPlayerCommand);
            OpenGoalKeeperPositionPopupCommand = new DelegateCommand(performOpenGKPositionCommand);
            IncreaseCommand = new DelegateCommand<string>(performIncreaseTime);

            // The players-on-ice service follows the client's own team. bindOpponentGKS instead
            // resolves the selector service of the other team.
            if (_SelectTeamService.IsHomeClient)
            {
                _PlayersOnIceService = _Container.Resolve<IHomePlayersOnIceService>();
            }
            else
            {
                _PlayersOnIceService = _Container.Resolve<IGuestPlayersOnIceService>();
            }
        }

        /// <summary>
        /// Steps the game time by one second in either direction. Boolean.TryParse overwrites
        /// increase with false whenever s is not a "true"/"false" string, so any other argument,
        /// null included, decrements. Worked examples: null time with "true" gives 1, 5 gives 6;
        /// with "false", null or 0 gives 0 and 5 gives 4, so the value never goes below zero.
        /// </summary>
        private void performIncreaseTime(string s)
        {
            bool increase = true;
            Boolean.TryParse(s, out increase);
            var orgTime = CurrentItem.ShotInfo.GameTimeInSeconds;
            int d = 0;
            if (increase)
            {
                d = orgTime.HasValue ? orgTime.Value + 1 : 1;

            }
            else
            {
                d = orgTime.HasValue ? (orgTime.Value == 0) ? 0 : orgTime.Value + (-1) : 0;
            }
            // GameTime is assigned only on a real change. This keeps the ShotInfo GameTime handler
            // below from reacting to a no-op.
            if (CurrentItem.ShotInfo.GameTimeInSeconds != d)
            {
                // The seconds are written back as formatted text through GameTime rather than as a
                // number.
                CurrentItem.ShotInfo.GameTime = d.ToRENTELIOGameTimeFormat(true);
            }
        }

        /// <summary>
        /// The goalkeeper position popup only applies when the current item is an ActionGoal; any
        /// other action type does nothing here.
        /// </summary>
        private void performOpenGKPositionCommand()
        {
            if (CurrentItem is ActionGoal)
            {
                _DialogService.ShowGoalPosDialog(CurrentItem as ActionGoal, false);
            }
        }

        #region labels

        /// <summary>
        /// The labels are translated on every read, so they follow the translator's current
        /// language whenever the view rebinds them.
        /// </summary>
        public string Header_Label => Translator.Translate("Edit Action");
        public string ShotType_Label => Translator.Translate("Action Type");
        public string GameTime_Label => Translator.Translate("Game Time");
        public string OtherTeamGoals_Label => Translator.Translate("Opp. goals");
        public string OtherTeamGoals_ToolTip => Translator.Translate("Opponent goals");
        public string GameSituation_Label => Translator.Translate("Game Situation");
        public string GoalShotType_Label => Translator.Translate("Goal Shot Type");
        public string CausingSituation_Label => Translator.Translate("Causing Situation");
        public string CausingSituationType_Label => Translator.Translate("Causing Situation Type");
        public string RCBEmptyText_Label => Translator.Translate("Select...");
        public string ClearButton_Label => Translator.Translate("None");
        
        
        
        
        public string NoShotType_Label => Translator.Translate("Todo");
        public string Player_Label => Translator.Translate("Player");
        public string SelectPlayer_Label => Translator.Translate("Change...");
        public string SelectOpponent_Label => Translator.Translate("Change...");
        public string PuckPosition_Label => Translator.Translate("Puckposition");
        public string ChangePosition_Label => Translator.Translate("Change...");
        public string Period_Label => Translator.Translate("Period");
        public string ENG_Label => Translator.Translate("Empty net goal");

        /// <summary>
        /// Mirrors OpponentIsGK: Penalty reads "Hit Player", FaceoffWin reads "Opponent Player",
        /// and every other typed action reads as the opponent goalkeeper. With no item or no type
        /// the label is empty. Action_PropertyChanged re-raises it when the type changes.
        /// </summary>
        public string OpponentPlayer_Label
        {
            get
            {
                if (CurrentItem == null || CurrentItem.ActionType == null) return string.Empty;
                if (CurrentItem.ActionType.Enum == GameEnums.ActionType.Penalty)
                {
                    return Translator.Translate("Hit Player");
                }
                return CurrentItem.ActionType.Enum == GameEnums.ActionType.FaceoffWin ? Translator.Translate("Opponent Player") : Translator.Translate("Opponent Goal Keeper");
            }
        }
        #endregion
        #region binding properties




        private ActionBase _CurrentItem;
        /// <summary>
        /// The setter returns early for the same reference, so re-setting an unchanged item raises
        /// no PropertyChanged.
        /// </summary>
        public ActionBase CurrentItem
        {
            get { return _CurrentItem; }
            set
            {
                if (_CurrentItem == value) return;
                _CurrentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        /// <summary>
        /// Entry point for loading an action, and the order matters. The item must be set before
        /// init reads it. Handlers are removed from the current item before being added, so passing
        /// the same action twice does not attach them twice. Visibility flags are raised last, once
        /// lookups and period are in place.
        /// </summary>
        public void SetAction(ActionBase action)
        {
            CurrentItem = action;
            init();
           
            unsubscribePropCh();
            subscribePropCh();
            updateVisibility();
        }
        
        /// <summary>
        /// Announces a period and time to GameTimeSetEvent subscribers, but only when the
        /// players-on-ice feature is switched on for this client.
        /// </summary>
        private void publishTimSetEvent(int period, int? timeinperiod)
        {
            if (!_PlayersOnIceService.UsePlayersOnIce) return;
            var event2 = _EventAggregator.GetEvent<GameTimeSetEvent>();
            event2.Publish(new GameTimeSetEvent()
            {
                PeriodNo = period,
                TimeInPeriod = timeinperiod
            });
        }
        /// <summary>
        /// Both the action and its ShotInfo are observed. A type change and a causing situation or
        /// game time change drive different reactions below.
        /// </summary>
        private void subscribePropCh()
        {
            if (CurrentItem != null)
            {
                CurrentItem.PropertyChanged += Action_PropertyChanged;
                CurrentItem.ShotInfo.PropertyChanged += ShotInfo_PropertyChanged;
            }
        }

        private void unsubscribePropCh()
        {
            if (CurrentItem != null)
            {
                CurrentItem.PropertyChanged -= Action_PropertyChanged;
                CurrentItem.ShotInfo.PropertyChanged -= ShotInfo_PropertyChanged;
            }
        }
        /// <summary>
        /// Action types are reloaded on every call, while game situations, goal shot types and
        /// causing situations are fetched only once per view model instance.
        /// </summary>
        private void init()
        {
            ShotTypes = _ShotService.ActionTypes(true);
            if (GameSituations == null)
            {
                GameSituations = _ShotService.GameSituations;
            }
            if (GoalShotTypes == null)
            {
                GoalShotTypes = _ShotService.GoalShotTypes;
            }
            if (CausingSituations == null)
            {
                CausingSituations = _ShotService.CausingSituations;
            }
            
            // The type is editable when there is no type yet, or when it is neither
            // GoalkeeperChange nor TimeOut. Those two are completed directly from the player
            // selector instead.
            CanEditType = !shotHasType || (CurrentItem.ActionType.Enum != GameEnums.ActionType.GoalkeeperChange &&
                          CurrentItem.ActionType.Enum != GameEnums.ActionType.TimeOut);

            if (CurrentItem != null)
            {
                if (CurrentItem.ShotInfo != null)
                {
                    // Binds the goalkeeper list with the item's period and current game time, so
                    // the candidates reflect who was available at that moment.
                    bindOpponentGKS(CurrentItem.Period.Number, CurrentItem.ShotInfo.GameTimeInSeconds);
                }

                if (CurrentItem.Period != null)
                {
                    // SingleOrDefault yields 0 when the item's period number is not among
                    // AvailablePeriods. That value still goes through the SelectedPeriodNumber
                    // setter, which always reloads CurrentItem.Period.
                    SelectedPeriodNumber = AvailablePeriods.SingleOrDefault(x => x == CurrentItem.Period.Number);
                }
               
            }
        }
        
        /// <summary>
        /// Does nothing unless the action type has an opponent and that opponent is a goalkeeper.
        /// The home client reads the guest selector service and vice versa. Without a period it
        /// asks for all goalkeepers; otherwise it asks for those available at that period and time.
        /// </summary>
        private void bindOpponentGKS(int? period = null, int? time = null)
        {
            if (HasOpponentPlayer && OpponentIsGK)
            {
                _PlayerSelectorService = !_SelectTeamService.IsHomeClient ? _Container.Resolve<IHomePlayerSelectorService>() : (IPlayerSelectorService)_Container.Resolve<IGuestPlayerSelectorService>();
                if (period.HasValue)
                {
                    OpponentGKS = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.OnlyGK, period.Value, time);    
                }
                else
                {
                    OpponentGKS = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.OnlyGK);
                }

                // An existing opponent is re-matched by Id to the instance in the new list, and
                // becomes null if absent. With no opponent yet, the goalkeeper that is both in
                // play and on ice is chosen. SingleOrDefault throws if more than one entry matches
                // either condition.
                if (CurrentItem.OpponentPlayer != null)
                {
                    CurrentItem.OpponentPlayer = OpponentGKS.SingleOrDefault(x => x.Id == CurrentItem.OpponentPlayer.Id);    
                }
                else
                {
                    CurrentItem.OpponentPlayer = OpponentGKS.SingleOrDefault(x => x.IsInPlay && x.IsOnIce);
                }
                
                
            }
        }

        /// <summary>
        /// Closes an already open own-team selector first, then opens it again. Because currentteam
        /// is fixed to true, the selector targets the client team and engAvailable evaluates to
        /// false.
        /// </summary>
        public void navigateToSelectPlayer()
        {
            const bool currentteam = true;
            bool close = PlayerPopupOpen && currentteam == _IsSelectingPlayer;
            if (close)
            {
                closeSelectPlayerDialog();
            }

            bool engAvailable = !currentteam && _CurrentItem.ActionType != null &&
                                _CurrentItem.ActionType.Enum == GameEnums.ActionType.G;
            showSelectPlayerDialog(currentteam, engAvailable);
        }

        /// <summary>
        /// Clearing both flags makes PlayerPopupOpen false. Unregistering the command stops
        /// selections from reaching this instance, and navigating the region to EmptyView removes
        /// the selector.
        /// </summary>
        public void closeSelectPlayerDialog()
        {
            _IsSelectingPlayer = false;
            _IsSelectingOpponent = false;
            RaisePropertyChanged(() => PlayerPopupOpen);
            Commands.SelectPlayerCommand.UnregisterCommand(SelectPlayerCommand);
            _RegionManager.RequestNavigate("EditShotSelectPlayerRegion", "EmptyView");
        }

        /// <summary>
        /// Sets exactly one of the two selecting flags, which tells performSelectPlayerCommand
        /// whether a choice fills Player or OpponentPlayer.
        /// </summary>
        private void showSelectPlayerDialog(bool currentteam, bool engAvailable)
        {

            Team team;
            EnabledSelectPlayers enabled = EnabledSelectPlayers.All;
            if (currentteam)
            {
                _IsSelectingPlayer = true;
                _IsSelectingOpponent = false;
                team = _SelectTeamService.ClientTeam;

            }
            else
            {
                _IsSelectingPlayer = false;
                _IsSelectingOpponent = true;
                team = _SelectTeamService.OtherClientTeam;
                // Opponent filter by type: FaceoffWin allows only field players, Penalty allows
                // everyone, and any other type allows only goalkeepers.
                if (_CurrentItem.ActionType.Enum == GameEnums.ActionType.FaceoffWin)
                {
                    enabled = EnabledSelectPlayers.OnlyPlayers;
                   
                }
                else if (_CurrentItem.ActionType.Enum == GameEnums.ActionType.Penalty)
                {
                    enabled =  EnabledSelectPlayers.All;
                }
                else
                {
                    enabled = EnabledSelectPlayers.OnlyGK;
                    
                }
            }
            RaisePropertyChanged(() => PlayerPopupOpen);
            // Registration into the shared composite command lets a selection made in the hosted
            // selector view run performSelectPlayerCommand. closeSelectPlayerDialog removes it
            // again.
            Commands.SelectPlayerCommand.RegisterCommand(SelectPlayerCommand);

            // Prism's NavigationParameters.ToString renders the pairs as a query string. That
            // string is appended to the view name, so the selector reads its filter, ENG flag,
            // game time and period from the URI.
            Prism.Regions.NavigationParameters parameters = new Prism.Regions.NavigationParameters();
            parameters.Add(Constants.NavigationParameters.ENGEnabled, engAvailable.ToString());
            parameters.Add(Constants.NavigationParameters.EnabledPlayers, enabled.ToString());
            
            // Game time is passed only when known. The period number is always passed, which
            // requires CurrentItem.Period to be set.
            if (_CurrentItem.ShotInfo != null && _CurrentItem.ShotInfo.GameTimeInSeconds.HasValue)
            {
                parameters.Add(Constants.NavigationParameters.GameTime, _CurrentItem.ShotInfo.GameTimeInSeconds.Value.ToString());
            }

            parameters.Add(Constants.NavigationParameters.PeriodNumber, _CurrentItem.Period.Number.ToString());
    
            // The view name follows the side of the chosen team, home or guest.
            if (team.IsHome)
            {
                _RegionManager.RequestNavigate("EditShotSelectPlayerRegion", new Uri("SelectPlayerHomeView" + parameters.ToString(), UriKind.Relative));    
            }
            else
            {
                _RegionManager.RequestNavigate("EditShotSelectPlayerRegion", new Uri("SelectPlayerGuestView"+ parameters.ToString(), UriKind.Relative));    
            }
            
        }



        /// <summary>
        /// Receives the player picked in the selector. An action type is required first, because
        /// the opponent meaning and the auto-save rule below both depend on it.
        /// </summary>
        private void performSelectPlayerCommand(SelectedPlayer p)
        {

            if (CurrentItem.ActionType == null)
            {
                MessageBoxService.ShowInformation(Translator.Translate("Du måste välja en händelsetyp först"), null);
                return;
            }
            
            if (_IsSelectingPlayer)
            {
                CurrentItem.Player = p;
            }
            else
            {
                CurrentItem.OpponentPlayer = p;
            }
            
            // For TimeOut and GoalkeeperChange, picking the own player completes the action. It is
            // validated, saved and the window closed in one step. Any exception, including a
            // validation MessageException, is caught and ignored, so the dialog simply stays open.
            if (_IsSelectingPlayer && (CurrentItem.ActionType.Enum == GameEnums.ActionType.TimeOut || CurrentItem.ActionType.Enum == GameEnums.ActionType.GoalkeeperChange))
            {
                try
                {
                    ValidateSave();
                    performSave();
                    performCloseWindowTasks();
                    CloseWindow(_currentWindow, true);
                }
                catch (Exception)
                {

                }
                
            }
        }
        #endregion

        #region visiblity

        /// <summary>
        /// These two flags are only set together in showSelectPlayerDialog and
        /// closeSelectPlayerDialog. At most one is true at a time.
        /// </summary>
        private bool _IsSelectingPlayer;
        private bool _IsSelectingOpponent;
        
        public IList<ActionType> ShotTypes { get; private set; }

        /// <summary>
        /// Derived from the two selecting flags. The empty setter lets a two-way binding write
        /// without effect, and changes are announced manually wherever the flags change.
        /// </summary>
        public bool PlayerPopupOpen
        {
            get { return _IsSelectingPlayer || _IsSelectingOpponent; }
            set { }
        }

        private int _SelectedPeriodNumber;
        
        /// <summary>
        /// Loads the period object for the number, then re-raises the flags that depend on the
        /// period: goal shot types and causing situations are asked with CurrentItem.Period.
        /// </summary>
        private void PeriodChangedUpdate(int value)
        {

            CurrentItem.Period = (PeriodLookup)_IntermissionService.GetPeriodByNumber(value, true, true);
            
            RaisePropertyChanged(() => UseCausingSituations);
            RaisePropertyChanged(() => UseGoalShotTypes);
            RaisePropertyChanged(() => SelectedPeriodNumber);
        }
        
        /// <summary>
        /// Lists only periods up to the current one. Example: available periods 1 to 4 with current
        /// period 2 gives [1, 2].
        /// </summary>
        public IList<int> AvailablePeriods
        {
            get { return _IntermissionService.GetAvailablePeriods().Select(x => x.Number).Where(x => x <= _IntermissionService.CurrentPeriod.Number).ToList(); }
        }
        
        public int SelectedPeriodNumber
        {
            get { return _SelectedPeriodNumber; }
            // There is no equality check, so assigning the same number still reloads the period
            // and raises the notifications.
            set
            {
                _SelectedPeriodNumber = value;
                PeriodChangedUpdate(value);
            }
        }

        /// <summary>
        /// Whether a puck position can be changed is decided per item by the shot service and
        /// re-read on each updateVisibility.
        /// </summary>
        public bool ShowChangePuckPos
        {
            get { return _ShotService.HasGoalKeeperPositions(CurrentItem); }
        }
        
        
        private bool _CanEditType;
        public bool CanEditType
        {
            get { return _CanEditType; }
            set
            {
                _CanEditType = value;
                RaisePropertyChanged(() => CanEditType);
            }
        }
        
        private bool shotHasType
        {
            get { return CurrentItem != null && CurrentItem.ActionType != null; }
        }

        public bool OpponentIsGK
        {
            // True only for a typed action that is neither FaceoffWin nor Penalty.
            // OpponentIsPlayer is its negation, so it is also true when no type is set.
            get { return CurrentItem.ActionType != null && CurrentItem.ActionType.Enum != GameEnums.ActionType.FaceoffWin && CurrentItem.ActionType.Enum != GameEnums.ActionType.Penalty; }
        }

        public bool OpponentIsPlayer { get { return !OpponentIsGK; } }

        private IList<SelectedPlayer> _OpponentGKS;
        public IList<SelectedPlayer> OpponentGKS
        {
            get { return _OpponentGKS; }
            set
            {
                _OpponentGKS = value;
                RaisePropertyChanged(() => OpponentGKS);
            }
        }
        
        public bool IsGoal => CurrentItem != null && CurrentItem.ActionType != null && CurrentItem.ActionType.Enum == GameEnums.ActionType.G;

        /// <summary>
        /// These flags all need a typed action first. The shot service then decides per action
        /// type, and for goal shot types and causing situations also per period.
        /// </summary>
        public bool HasOpponentPlayer =>
            shotHasType && _ShotService.HasOpponentPlayer((CurrentItem.ActionType.Enum));

        public bool UseGameSituation => shotHasType && _ShotService.HasGameSituation((CurrentItem.ActionType.Enum));

        public bool UseGoalShotTypes => shotHasType &&
                                        _ShotService.HasGoalShotTypes((CurrentItem.ActionType.Enum),
                                            CurrentItem.Period);

        public bool UseCausingSituations => shotHasType &&
                                            _ShotService.HasCausingSituations((CurrentItem.ActionType.Enum),
                                                CurrentItem.Period);

        /// <summary>
        /// The type selector shows only when causing situations apply and the selected situation
        /// has at least one type.
        /// </summary>
        public bool UseCausingSituationTypes =>
            shotHasType && UseCausingSituations && SelectedCausingSituation != null &&
            SelectedCausingSituation.Types != null && SelectedCausingSituation.Types.Count > 0;

        /// <summary>
        /// Opponent goals are required for goals and, in a shootout period, for shots on goal and wide
        /// shots. This reads Period.Type, so Period must be set once an item exists.
        /// </summary>
        public bool UseOpponentGoals => IsGoal || (CurrentItem != null && CurrentItem.Period.Type == GameEnums.PeriodType.GWS && (_CurrentItem.ActionType.Enum == GameEnums.ActionType.SSG || _CurrentItem.ActionType.Enum == GameEnums.ActionType.SPG));

        /// <summary>
        /// These lists are filled once in init and reused for every later SetAction.
        /// </summary>
        public IList<GameEnums.GameSituation> GameSituations { get; private set; }
        public IList<GoalShotType> GoalShotTypes { get; private set; }
        public IList<CausingSituation> CausingSituations { get; private set; }

        #region causing situations

        private CausingSituation _SelectedCausingSituation;

        /// <summary>
        /// Changing the selected situation re-raises its type list and the visibility of the type
        /// selector, which both derive from it.
        /// </summary>
        public CausingSituation SelectedCausingSituation
        {
            get { return _SelectedCausingSituation; }
            set
            {
                if (_SelectedCausingSituation == value) return;
                _SelectedCausingSituation = value;
                RaisePropertyChanged(() => SelectedCausingSituation);
                RaisePropertyChanged(() => CausingSituationTypes);
                RaisePropertyChanged(() => UseCausingSituationTypes);
            }
        }

        public IList<CausingSituationType> CausingSituationTypes
        {
            // Derived from SelectedCausingSituation, with an empty list when none is selected. The
            // empty setter ignores assignments.
            get { return SelectedCausingSituation != null ? SelectedCausingSituation.Types : new List<CausingSituationType>(); }
            set { }
        }

        #endregion
        #endregion

        #region saving and events

        /// <summary>
        /// Checks run in order, and the first failing rule throws a MessageException. Every action
        /// needs a real type and a player. A goal needs a game time valid for its period. Other
        /// types with an opponent need one chosen. Causing situation, its type and goal shot type
        /// are required only when both shown and marked mandatory by the service. Opponent goals
        /// are required whenever UseOpponentGoals holds.
        /// </summary>
        protected override void ValidateSave()
        {
            if (CurrentItem.ActionType == null ||
                CurrentItem.ActionType.Enum == GameEnums.ActionType.Todo)
            {
                throw new MessageException(
                    $"Cannot save shot with actiontype {GameEnums.ActionType.Todo.ToEnumDescription()}");
            }

            if (CurrentItem.Player == null) throw new MessageException("Please select a player");

            if (CurrentItem.ActionType.Enum == GameEnums.ActionType.G)
            {
                if (!CurrentItem.ShotInfo.GameTimeValid(
                    _IntermissionService.GetPeriodByNumber(CurrentItem.Period.Number, true, true)))
                {
                    throw new MessageException("Please enter a valid game time");
                }
            }

            if (HasOpponentPlayer && CurrentItem.ActionType != null &&
                CurrentItem.ActionType.Enum != GameEnums.ActionType.G && CurrentItem.OpponentPlayer == null)
            {
                throw new MessageException("Please select an opponent player");
            }

            if (UseGameSituation && !CurrentItem.ShotInfo.GameSituation.HasValue)
            {
                throw new MessageException("Please select a Game Situation");
            }

            if (UseCausingSituations && _ShotService.CausingSituationMandatory && !CurrentItem.ShotInfo.CausingSituationId.HasValue)
            {
                throw new MessageException("Please select a Causing Situation");
            }

            if (UseCausingSituationTypes && _ShotService.CausingSituationMandatory && !CurrentItem.ShotInfo.CausingSituationTypeId.HasValue)
            {
                throw new MessageException("Please select a Causing Situation Type");
            }

            if (UseGoalShotTypes && _ShotService.GoalShotTypeMandatory && !CurrentItem.ShotInfo.GoalShotTypeId.HasValue)
            {
                throw new MessageException("Please select a Goal Shot Type");
            }

            if (UseOpponentGoals && !CurrentItem.ShotInfo.OpponentGoals.HasValue)
            {
                throw new MessageException("Please enter opponent teams number of goals");
            }
        }

        /// <summary>
        /// When ItemToDelete holds an id, that record is deleted before the current item is saved.
        /// </summary>
        protected override void performSave()
        {
            if (ItemToDelete.HasValue)
            {
                _ShotService.Delete(Convert.ToInt32(ItemToDelete));
            }
            _ShotService.Save(CurrentItem);
        }

        /// <summary>
        /// The selector is closed and its command unregistered before the base close tasks run.
        /// </summary>
        protected override void performCloseWindowTasks()
        {
            closeSelectPlayerDialog();
            base.performCloseWindowTasks();
        }
           
        #endregion

        /// <summary>
        /// Only ActionType changes matter here. The goalkeeper list is rebound with period and
        /// time, the opponent label is refreshed, and updateVisibility re-raises the dependent
        /// flags.
        /// </summary>
        private void Action_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CurrentItem == null) return;
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentItem.ActionType))
            {
                bindOpponentGKS(CurrentItem.Period.Number,CurrentItem.ShotInfo.GameTimeInSeconds);
                RaisePropertyChanged(() => OpponentPlayer_Label);

                updateVisibility();
            }
        }

        private void ShotInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires when the causing situation id changes. UseCausingSituationTypes is re-raised
            // so the type selector's visibility is re-evaluated.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentItem.ShotInfo.CausingSituationId))
            {
                var selected = CausingSituations.SingleOrDefault(x =>
                    x.Id == CurrentItem.ShotInfo.CausingSituationId);

                if (selected != null)
                {
                    CausingSituationTypes = selected.Types;
                }
                else
                {
                    CausingSituationTypes = new List<CausingSituationType>();
                }
                RaisePropertyChanged(() => UseCausingSituationTypes);
                
            }else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentItem.ShotInfo.GameTime))
            {
                if (CurrentItem.ShotInfo.GameTimeValid(
                    _IntermissionService.GetPeriodByNumber(CurrentItem.Period.Number, true, true)))
                {
                    var opponentgoals = _ShotService.OtherClientGoals(CurrentItem.ShotInfo.GameTimeInSeconds,
                        _CurrentItem.Period.Number);

                    if (opponentgoals.HasValue)
                    {
                        CurrentItem.ShotInfo.OpponentGoals = opponentgoals;
                    }

                    var gameSituation = _ShotService.GetGameSituation(CurrentItem.ShotInfo.GameTimeInSeconds,
                        _CurrentItem.Period.Number);

                    if (gameSituation.HasValue)
                    {
                        CurrentItem.ShotInfo.GameSituation = gameSituation;
                    }

                    navigateToSelectPlayer();
                }
            }
        }

        /// <summary>
        /// Raises every derived visibility flag in one pass. It ends with bindOpponentGKS without
        /// period or time, which replaces the goalkeeper list with all goalkeepers and re-matches
        /// the opponent against it.
        /// </summary>
        private void updateVisibility()
        {
            RaisePropertyChanged(() => HasOpponentPlayer);
            RaisePropertyChanged(() => UseGoalShotTypes);
            RaisePropertyChanged(() => UseCausingSituations);
            RaisePropertyChanged(() => UseCausingSituationTypes);
            RaisePropertyChanged(() => UseGameSituation);
            RaisePropertyChanged(() => CausingSituationTypes);
            RaisePropertyChanged(() => ShowChangePuckPos);
            RaisePropertyChanged(() => IsGoal);
            RaisePropertyChanged(() => OpponentIsGK);
            RaisePropertyChanged(() => OpponentIsPlayer);
            RaisePropertyChanged(() => UseOpponentGoals);
            bindOpponentGKS();
            
        }
        
        #region navigation

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Console.WriteLine("");
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance when navigating to its view, rather than
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion

        /// <summary>
        /// Nullable id of a record that performSave deletes before saving; null means nothing is
        /// deleted.
        /// </summary>
        private int? ItemToDelete = null;

        /// <summary>
        /// The stored window is the one closed after the automatic save in
        /// performSelectPlayerCommand.
        /// </summary>
        public void setWindow(EditShotView view)
        {
            _currentWindow = view;
        }
    }
}
