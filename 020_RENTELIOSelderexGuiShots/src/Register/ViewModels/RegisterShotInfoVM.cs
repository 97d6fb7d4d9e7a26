/*
 * Prism view model behind a shot-info form. OnNavigatedTo reads the action type code, period
 * number and game time from the navigation parameters, resolves the period and action type, and
 * subscribes to clock and item events. A SetItemEvent then supplies the ShotInfo, and init loads
 * the choice lists and hooks the item's PropertyChanged. Later edits to the item's game time or
 * causing situation recompute opponent goals, game situation, goalkeeper and sub-type lists.
 * InputValid gates the OK command, which passes the goalkeeper and the shot info on, and
 * OnNavigatedFrom undoes the subscriptions.
 */
using System.ComponentModel;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using System;
using System.Collections.Generic;
using System.Linq;

using GameSituation = RENTELIO.Base.Enums.GameEnums.GameSituation;
using PeriodType = RENTELIO.Base.Enums.GameEnums.PeriodType;
using GameActionType = RENTELIO.Base.Enums.GameEnums.ActionType;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.Shots.Contracts;
using Unity;
using RENTELIO.Selderex.Client.Shots.Types.Action;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    // RegisterShotInfoVM
    public class RegisterShotInfoVM : ViewModelBase, INavigationAware
    {
        // constructors, overloads
        public RegisterShotInfoVM(IUnityContainer c, IIntermissionService iis, IShotService shs, IGameTimeService gts, ISelectTeamService sts)
        {
            _IntermissionService = iis;
            _ShotService = shs;
            _GameTimeService = gts;

            _EventAggregator = c.Resolve<IEventAggregator>();
            _Container = c;

            // A guest client resolves the home selector and any other client resolves the guest
            // selector. The cast gives both branches of the conditional a common type. This
            // selector is the one later queried for OpponentGKs.
            _PlayerSelectorService = sts.IsGuestClient ? c.Resolve<IHomePlayerSelectorService>() : (IPlayerSelectorService)c.Resolve<IGuestPlayerSelectorService>();

            OKCommand = new DelegateCommand(performOKCommand);
        }
        // constructors, overloads

        // private member methods
        private void setEvent(SetItemEvent ev)
        {
            // The item is assigned before init runs, because init reads CurrentItem for its lists,
            // goalkeeper and handler wiring.
            CurrentItem = ev.Event.ShotInfo;
            init();
        }

        private void subscribe()
        {
            // The clock event's payload is ignored. Each tick only triggers a possible pull-back
            // of the entered time.
            _ClockUpdateST = EventSubscriptionsService.Subscribe<ClockUpdateEvent>((x) => handleclockstep());
            // The tokens are kept so that unsubscribe can detach exactly these two handlers when
            // the view is left.
            _SetEventST = EventSubscriptionsService.Subscribe<SetItemEvent>(setEvent);
        }

        private void unsubscribe()
        {
            EventSubscriptionsService.Unsubscribe<SetItemEvent>(_SetEventST);
            EventSubscriptionsService.Unsubscribe<ClockUpdateEvent>(_ClockUpdateST);
        }

        private void syncTimeToGameClock()
        {
            // A null item or an unparsable time gives null here, and then nothing is changed.
            int? providedGameTime = CurrentItem?.GameTime.ParseRENTELIOGameTime();
            int gameClockTime = _GameTimeService.TimeInPeriod;

            // The entered time is only ever lowered to the clock, never raised. For example, with
            // the clock at 300 and the item at 420, the item becomes 300. An item at 200 stays at
            // 200.
            if (providedGameTime.HasValue && gameClockTime < providedGameTime.Value && CurrentItem != null)
            {
                CurrentItem.GameTime = gameClockTime.ToRENTELIOGameTimeFormat();
            }
        }

        private void handleclockstep()
        {
            // The sync runs only while the clock is stopped and connected, so a running clock
            // never overwrites what the user types.
            if (CurrentItem != null && !_GameTimeService.IsRunning && _GameTimeService.ClockIsConnected)
            {
                syncTimeToGameClock();
            }
        }
        // private member methods

        // commands
        public DelegateCommand OKCommand { get; private set; }
        // commands

        // public overriden properties. e.g. Headers...
        public string Header_Label
        {
            get { return Translator.Translate("Shot Info"); }
        }
        public string GameSituation_Label
        {
            get { return Translator.Translate("Game Situation"); }
        }
        public string GoalShotType_Label
        {
            get { return Translator.Translate("Goal Shot Type"); }
        }
        public string CausingSituation_Label
        {
            // Without touch input the shorter label is shown. The tooltip below always carries the
            // full text.
            get { return HasTouchInput ? Translator.Translate("Causing Situation") : Translator.Translate("Causing Sit."); }
        }
        public string CausingSituation_ToolTip
        {
            get { return Translator.Translate("Causing Situation"); }
        }
        public string CausingSituationType_Label
        {
            get { return HasTouchInput ? Translator.Translate("Causing Situation Type") : Translator.Translate("Type"); }
        }
        public string CausingSituationType_ToolTip
        {
            get { return Translator.Translate("Causing Situation Type"); }
        }
        public string GameTime_Label
        {
            get { return Translator.Translate("Game Time"); }
        }
        public string OpponentGoals_Label
        {
            get { return Translator.Translate("Opp. goals"); }
        }
        public string OpponentGoals_ToolTip
        {
            get { return Translator.Translate("Opponent goals"); }
        }
        public string RCBEmptyText_Label
        {
            get { return Translator.Translate("Select..."); }
        }
        public string ClearButton_Label
        {
            get { return Translator.Translate("None"); }
        }
        public string ENG_Label
        {
            get { return Translator.Translate("Empty net goal"); }
        }
        public string OK_Label
        {
            get { return Translator.Translate("OK"); }
        }
        // public overriden properties. e.g. Headers...

        private void init()
        {
            if (CurrentItem != null)
            {
                // The handler is detached before it is attached again further down, so calling
                // init repeatedly on the same item never stacks handlers.
                CurrentItem.PropertyChanged -= ShotInfo_PropertyChanged;
            }

            // These lists are fetched from the service only once and are kept for later items.
            // Goal shot types and causing situations load only when the action type uses them.
            if (GameSituations == null) {
                GameSituations = _ShotService.GameSituations;
            }

            if (GoalShotTypes == null && UseGoalShotTypes) {
                GoalShotTypes = _ShotService.GoalShotTypes;
            }

            if (CausingSituations == null && UseCausingSituations) {
                CausingSituations = _ShotService.CausingSituations;
            }

            // The sub-type list starts empty for every item. It is refilled by the
            // causing-situation pass below if a situation is already chosen.
            CausingSituationTypes = new List<CausingSituationType>();
            ErrorText = string.Empty;

            // In a GWS period the time is forced to zero and the situation to GWS. SingleOrDefault
            // yields the default value if GWS is not in the list.
            if (IsGWSPeriod)
            {
                int defaultTime = 0;
                CurrentItem.GameTime = defaultTime.ToRENTELIOGameTimeFormat(true);
                CurrentItem.GameSituation = GameSituations.SingleOrDefault(x => x == GameSituation.GWS);
            }

            if (UseOpponentGoalkeeper)
            {
                // The goalkeeper on ice at the item's time is preselected. If none is on ice the
                // selection is null, and more than one on ice makes SingleOrDefault throw.
                OpponentGKs = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.OnlyGK, CurrentItem.GameTimeInSeconds);
                SelectedOpponentGK = OpponentGKs.SingleOrDefault(x => x.IsOnIce);
                RaisePropertyChanged(() => SelectedOpponentGK);
            }

            if (CurrentItem != null)
            {
                CurrentItem.PropertyChanged += ShotInfo_PropertyChanged;
            }

            // This runs the game-time branch by hand, so the opponent goals, the error text and
            // the situation match the time the item arrived with.
            ShotInfo_PropertyChanged(CurrentItem, new PropertyChangedEventArgs(PropertySupport.ExtractPropertyName(() => CurrentItem.GameTime)));

            // The types for an already chosen causing situation are loaded the same way.
            if (UseCausingSituations)
            {
                ShotInfo_PropertyChanged(CurrentItem, new PropertyChangedEventArgs(PropertySupport.ExtractPropertyName(() => CurrentItem.CausingSituationId)));
            }

            // These bindings depend on the action type, the period or the fresh lists, so all of
            // them are refreshed once per item.
            RaisePropertyChanged(() => IsGoal);
            RaisePropertyChanged(() => UseGoalShotTypes);
            RaisePropertyChanged(() => UseCausingSituations);
            RaisePropertyChanged(() => UseCausingSituationTypes);
            RaisePropertyChanged(() => CausingSituationTypes);
            RaisePropertyChanged(() => UseOpponentGoalkeeper);
            RaisePropertyChanged(() => InputValid);
            RaisePropertyChanged(() => IsGWSPeriod);
        }

        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The goalkeeper choice takes part in InputValid for the SSG action type, so its
            // changes must revalidate.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedOpponentGK))
            {
                RaisePropertyChanged(() => InputValid);
            }
        }

        private void ShotInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentItem.CausingSituationId))
            {
                // A null id matches no entry, which leaves an empty sub-type list.
                var cs = CausingSituations.SingleOrDefault(x => x.Id == CurrentItem.CausingSituationId);
                if (cs != null)
                {
                    CausingSituationTypes = cs.Types;
                }
                else
                {
                    CausingSituationTypes = new List<CausingSituationType>();
                }
                // UseCausingSituationTypes depends on the list count, so the view must learn
                // whether the sub-type choice is still shown.
                RaisePropertyChanged(() => UseCausingSituationTypes);
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentItem.GameTime))
            {
                // For a valid time, opponent goals are taken from the other client's goals at that
                // second of the period. For an invalid time they are cleared, which also fails
                // InputValid for goals.
                if (CurrentItem.GameTimeValid(_Period))
                {
                    CurrentItem.OpponentGoals = _ShotService.OtherClientGoals(CurrentItem.GameTimeInSeconds, _Period.Number);
                    ErrorText = string.Empty;
                }
                else
                {
                    CurrentItem.OpponentGoals = null;
                    ErrorText = Translator.Translate("Invalid game time");
                }

                if (!IsGWSPeriod)
                {
                    // The computed situation only overwrites the item when the service returns
                    // one. Otherwise the current choice stays.
                    var gameSituation = _ShotService.GetGameSituation(CurrentItem.GameTimeInSeconds, _Period.Number);
                    if (gameSituation.HasValue)
                    {
                        CurrentItem.GameSituation = gameSituation;
                    }
                }
                else
                {
                    CurrentItem.GameSituation = GameSituations.SingleOrDefault(x => x == GameSituation.GWS);
                }

                // The goalkeeper is looked up again only while none is selected, so a manual
                // choice survives later time edits. This call uses the overload that takes the
                // period number.
                if (UseOpponentGoalkeeper && SelectedOpponentGK == null)
                {
                    OpponentGKs = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.OnlyGK, _Period.Number, CurrentItem.GameTimeInSeconds);
                    SelectedOpponentGK = OpponentGKs.SingleOrDefault(x => x.IsOnIce);
                    RaisePropertyChanged(() => SelectedOpponentGK);
                }
            }
            // This is raised after any item property change, since several validity rules read the
            // item.
            RaisePropertyChanged(() => InputValid);
        }

        public bool InputValid
        {
            get
            {
                // Without an item nothing can be valid, and the OK command does nothing.
                if (CurrentItem == null)
                {
                    return false;
                }

                // Goals need a time valid for the period fetched fresh from the intermission
                // service, and a known opponent goal count.
                if (_ActionType.Enum == GameActionType.G && !CurrentItem.GameTimeValid(_IntermissionService.GetPeriodByNumber(_Period.Number, true, true)))
                {
                    return false;
                }

                if (_ActionType.Enum == GameActionType.G && !CurrentItem.OpponentGoals.HasValue)
                {
                    return false;
                }

                // SSG requires a goalkeeper. Other action types may leave it null.
                if (_ActionType.Enum == GameActionType.SSG && SelectedOpponentGK == null)
                {
                    return false;
                }

                // Mandatory flags only apply when the matching choice is shown. For example, with
                // mandatory causing situations but an action type without them, a missing id still
                // passes.
                if (UseCausingSituations && _ShotService.CausingSituationMandatory && !CurrentItem.CausingSituationId.HasValue)
                {
                    return false;
                }

                if (UseCausingSituationTypes && _ShotService.CausingSituationMandatory && !CurrentItem.CausingSituationTypeId.HasValue)
                {
                    return false;
                }

                if (UseGoalShotTypes && _ShotService.GoalShotTypeMandatory && !CurrentItem.GoalShotTypeId.HasValue)
                {
                    return false;
                }
                return true;
            }
        }

        private void performOKCommand()
        {
            // The check is repeated here because the command has no CanExecute wired to
            // InputValid.
            if (!InputValid)
            {
                return;
            }

            // The goalkeeper is sent first, possibly null, and then the shot info.
            RENTELIO.Selderex.Gui.Shots.Commands.SelectPlayerCommand.Execute(SelectedOpponentGK);
            Commands.SelectShotInfoCommand.Execute(CurrentItem);
        }

        /// <summary>
        /// This needs _Period, which OnNavigatedTo sets before any item arrives.
        /// </summary>
        public bool IsGWSPeriod => _Period.Type == PeriodType.GWS;

        public bool CanSelectEmptyNetGoal => _ActionType != null && _ActionType.Enum != GameActionType.SSG;

        public bool IsGoal => _ActionType != null && _ActionType.Enum == GameActionType.G;

        /// <summary>
        /// Before an action type is known, each Use flag is false.
        /// </summary>
        public bool UseGoalShotTypes => _ActionType != null ? _ShotService.HasGoalShotTypes(_ActionType.Enum, _Period) : false;

        public bool UseCausingSituations => _ActionType != null ? _ShotService.HasCausingSituations(_ActionType.Enum, _Period) : false;

        /// <summary>
        /// Sub-types are offered only if causing situations are used and the chosen situation has
        /// at least one type.
        /// </summary>
        public bool UseCausingSituationTypes => UseCausingSituations && CausingSituationTypes != null && CausingSituationTypes.Count > 0;

        public bool UseOpponentGoalkeeper => _ActionType != null ? _ShotService.HasOpponentGoalKeeper(_ActionType.Enum) : false;

        public ShotInfo CurrentItem
        {
            get { return _CurrentItem; }
            set
            {
                // The comparison is by reference, so assigning the same instance raises no
                // notification.
                if (_CurrentItem == value)
                    return;
                _CurrentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        public IList<GameSituation> GameSituations
        {
            get { return _GameSituations; }
            set
            {
                if (_GameSituations == value)
                    return;
                _GameSituations = value;
                RaisePropertyChanged(() => GameSituations);
            }
        }

        public IList<GoalShotType> GoalShotTypes
        {
            get { return _GoalShotTypes; }
            set
            {
                if (_GoalShotTypes == value)
                    return;
                _GoalShotTypes = value;
                RaisePropertyChanged(() => GoalShotTypes);
            }
        }

        public IList<CausingSituation> CausingSituations
        {
            get { return _CausingSituations; }
            set
            {
                if (_CausingSituations == value)
                    return;
                _CausingSituations = value;
                RaisePropertyChanged(() => CausingSituations);
            }
        }

        public IList<CausingSituationType> CausingSituationTypes
        {
            get { return _CausingSituationTypes; }
            set
            {
                if (_CausingSituationTypes == value)
                    return;
                _CausingSituationTypes = value;
                RaisePropertyChanged(() => CausingSituationTypes);
            }
        }

        public IList<SelectedPlayer> OpponentGKs
        {
            get { return _OpponentGKs; }
            set
            {
                if (_OpponentGKs == value)
                    return;
                _OpponentGKs = value;
                RaisePropertyChanged(() => OpponentGKs);
            }
        }

        public SelectedPlayer SelectedOpponentGK
        {
            get { return _SelectedOpponentGK; }
            set
            {
                if (_SelectedOpponentGK == value)
                    return;
                _SelectedOpponentGK = value;
                RaisePropertyChanged(() => SelectedOpponentGK);
            }
        }

        // private member fields
        private IIntermissionService _IntermissionService;
        private IShotService _ShotService;
        private IGameTimeService _GameTimeService;
        private IPlayerSelectorService _PlayerSelectorService;
        private IEventAggregator _EventAggregator;
        private IUnityContainer _Container;
        /// <summary>
        /// Both _ActionType and _Period are set from the navigation parameters in OnNavigatedTo,
        /// and they stay fixed until the next navigation.
        /// </summary>
        private ActionType _ActionType;
        private Period _Period;
        private string _ShotTime;
        private SubscriptionToken _ClockUpdateST;
        private SubscriptionToken _SetEventST;
        private ShotInfo _CurrentItem;
        private IList<GameSituation> _GameSituations;
        private IList<GoalShotType> _GoalShotTypes;
        private IList<CausingSituation> _CausingSituations;
        private IList<CausingSituationType> _CausingSituationTypes;
        private IList<SelectedPlayer> _OpponentGKs;
        private SelectedPlayer _SelectedOpponentGK;
        // private member fields

        // INavigationAware implementation
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // The same instance is always reused for this view, so fields such as the cached lists
            // persist across navigations.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unsubscribing first stops clock ticks or item events from reaching a view model
            // whose item is about to be cleared.
            unsubscribe();
            
            if (CurrentItem != null)
            {
                CurrentItem.PropertyChanged -= ShotInfo_PropertyChanged;
            }
            // Clearing the item makes InputValid false until a new SetItemEvent arrives.
            CurrentItem = null;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each parameter is read with an as-cast, so a missing or non-string value becomes
            // null.
            string actionTypeCode = navigationContext.Parameters[Constants.NavigationParameters.ShotType] as string;
            string periodNumber = navigationContext.Parameters[Constants.NavigationParameters.PeriodNumber] as string;
            string gameTime = navigationContext.Parameters[Constants.NavigationParameters.GameTime] as string;

            _ShotTime = gameTime.ToString();
            // The action type code must be non-empty and the period number must parse as an int.
            // For example, "2" gives 2, while "" or "II" throws.
            if (string.IsNullOrEmpty(actionTypeCode) || !int.TryParse(periodNumber, out int pn))
            {
                throw new ArgumentException("Navigationparameter must contain ActionType and PeriodNumber");
            }

            _Period = _IntermissionService.GetPeriodByNumber(pn, true, true);

            // Single throws unless exactly one action type carries this code.
            _ActionType = _ShotService.ActionTypes(false).Single(x => x.Code == actionTypeCode);
            RaisePropertyChanged(() => CanSelectEmptyNetGoal);

            // The subscription happens only after the period and action type are set, so handlers
            // triggered by incoming events already see both.
            subscribe();

            RaisePropertyChanged(() => SelectedOpponentGK);   
        }
        // INavigationAware implementation

    }

}
