/*
 * The popup moves through its steps using shared state. A rink click stores the converted position
 * and resets the item. Each step fills the ActionBase held in _CurrentItem, and region navigation
 * swaps the step views. _IsSelectingPlayer routes the shared player command: before the player
 * step a choice goes to the opponent field, after it to the player. Rink clicks are subscribed
 * only once this view model is navigated to. The player command is attached per opening and
 * detached on close.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Client.Shots.Types.Action;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.Shots.Constants;
using RENTELIO.Selderex.Gui.Shots.Register.Views;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.Views;
using RENTELIO.Selderex.Types.Utility;
using NavigationParameters = RENTELIO.Selderex.Gui.Shots.Constants.NavigationParameters;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    /// <summary>
    /// The popup over the rink that registers a new action from a rink click: the action type
    /// (RegisterShotTypeView), the shot info where the type has one (RegisterShotInfoView, whose OK
    /// hands on the opponent goalkeeper and the shot info), then the player (SelectPlayerView).
    /// The action is saved when the player is chosen, or after the pass position where the action
    /// has a pass. Cancel (Commands.CancelShotCommand) closes it.
    /// </summary>
    public class RegisterShotPopupVM : ViewModelBase, INavigationAware
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly IRegionManager _RegionManager;
        private readonly ISelectTeamService _SelectTeamService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IShotService _ShotService;
        private readonly IGameTimeService _GameTimeService;

        /// <summary>
        /// The rink click position, converted for storage; it is kept for the whole popup and used
        /// when the action is constructed.
        /// </summary>
        private XYPosition _Position;
        private ActionBase _CurrentItem;
        private bool _IsSelectingPlayer;
        private bool _IsOpen;

        public RegisterShotPopupVM(IEventAggregator ea, IRegionManager rm, ISelectTeamService sts, IIntermissionService iis,
                                   IShotService shs, IGameTimeService gts)
        {
            _EventAggregator = ea;
            _RegionManager = rm;
            _SelectTeamService = sts;
            _IntermissionService = iis;
            _ShotService = shs;
            _GameTimeService = gts;

            SelectShotTypeCommand = new DelegateCommand<ActionType>(performSelectShotType);
            SelectShotInfoCommand = new DelegateCommand<ShotInfo>(performSelectShotInfo);
            SelectPlayerCommand = new DelegateCommand<SelectedPlayer>(performSelectPlayer);
            CancelShotCommand = new DelegateCommand(closePopup);
            // These three stay registered with the shared composite commands for the life of this
            // instance; only the player command is attached per opening.
            Commands.SelectShotTypeCommand.RegisterCommand(SelectShotTypeCommand);
            Commands.SelectShotInfoCommand.RegisterCommand(SelectShotInfoCommand);
            Commands.CancelShotCommand.RegisterCommand(CancelShotCommand);
        }

        public DelegateCommand<ActionType> SelectShotTypeCommand { get; private set; }
        public DelegateCommand<ShotInfo> SelectShotInfoCommand { get; private set; }
        public DelegateCommand<SelectedPlayer> SelectPlayerCommand { get; private set; }
        public DelegateCommand CancelShotCommand { get; private set; }

        public string Cancel_Label { get { return Translator.Translate("Cancel"); } }

        public bool IsOpen
        {
            get { return _IsOpen; }
            set
            {
                if (_IsOpen == value)
                    return;
                _IsOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }

        private void handleRinkClicked(RinkClickedEvent ev)
        {
            // The click coordinates are converted using the rink width and height that the event
            // carries.
            _Position = new XYPosition { XPos = ev.XPos, YPos = ev.YPos }.ConvertToPositionStore(ev.RinkWidth, ev.RinkHeight);
            // Each click starts a fresh action: a previous unsaved item is dropped, and player
            // choices go to the opponent field again.
            _CurrentItem = null;
            _IsSelectingPlayer = false;
            IsOpen = true;
            // The player choices (opponent goalkeeper, then the player) come through the shared
            // command while the popup is open.
            RENTELIO.Selderex.Gui.Shots.Commands.SelectPlayerCommand.RegisterCommandIfNotRegistered(SelectPlayerCommand);
            // The popup always opens on the action type step.
            _RegionManager.RequestNavigate(RegionNames.RegisterShotPopupContent, RegisterShotTypeView.ViewName);
        }

        private void performSelectShotType(ActionType at)
        {
            // The type command stays registered after closing, so a choice that arrives while the
            // popup is closed, or without a type, is ignored here.
            if (!IsOpen || at == null)
                return;

            // The first delegate builds the action, and for a To Do also saves it; the second
            // delegate receives that result.
            Call(() =>
            {
                // A To Do has no action type and is saved at once, as the quick shot saves it
                // (RegisterShotFromVM).
                var isTodo = at.Enum == GameEnums.ActionType.Todo;
                var ac = ActionBase.Construct(_SelectTeamService.ClientTeam, _IntermissionService.CurrentPeriod, isTodo ? null : at, _Position);
                // Without a game clock the game time starts empty, as for a quick shot.
                ac.ShotInfo.GameTime = _GameTimeService.GameClockExists ? _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(true) : string.Empty;
                return isTodo ? _ShotService.Save(ac) : ac;
            }, ac =>
            {
                // A null ActionType, as a To Do is constructed with, ends the flow: the popup
                // closes through the shared cancel command instead of moving on.
                if (ac.ActionType == null)
                {
                    Commands.CancelShotCommand.Execute(null);
                    return;
                }

                _CurrentItem = ac;
                // The action type and the period decide whether the shot info step appears;
                // without shot info, the flow goes straight to the player step.
                if (_ShotService.HasShotInfo(at.Enum, ac.Period))
                    showShotInfo();
                else
                    showSelectPlayer();
            });
        }

        private void showShotInfo()
        {
            var parameters = new Prism.Regions.NavigationParameters();
            parameters.Add(NavigationParameters.ShotType, _CurrentItem.ActionType.Code);
            parameters.Add(NavigationParameters.PeriodNumber, _CurrentItem.Period.Number.ToString());
            // A missing game time is sent as an empty string rather than null.
            parameters.Add(NavigationParameters.GameTime, _CurrentItem.ShotInfo.GameTime ?? string.Empty);
            // Held in a local so that the navigation callback sends the item that was current at
            // request time, even if a new click replaces _CurrentItem meanwhile.
            var action = _CurrentItem;
            // RegisterShotInfoVM subscribes to SetItemEvent when it is navigated to, so the item
            // goes out once the navigation is done.
            _RegionManager.RequestNavigate(RegionNames.RegisterShotPopupContent, new Uri(RegisterShotInfoView.ViewName + parameters.ToString(), UriKind.Relative),
                res => FireEvent(_EventAggregator, new SetItemEvent { Event = action }));
        }

        private void performSelectShotInfo(ShotInfo info)
        {
            // Shot info with no current item, e.g. after the popup has closed, is ignored.
            if (_CurrentItem == null || info == null)
                return;

            // The shot info returned by the info step replaces the one built with the action,
            // including its game time.
            _CurrentItem.ShotInfo = info;
            showSelectPlayer();
        }

        private void showSelectPlayer()
        {
            // Set first, so any player choice from here on is taken as the action's player rather
            // than the opponent goalkeeper.
            _IsSelectingPlayer = true;
            // The content region is emptied because the player list is shown in its own region,
            // SelectShotPlayer.
            _RegionManager.RequestNavigate(RegionNames.RegisterShotPopupContent, "EmptyView");

            var parameters = new Prism.Regions.NavigationParameters();
            // The list opens with ENGEnabled false and all players enabled; the game time is
            // passed, in seconds, only when the shot info has one.
            parameters.Add(NavigationParameters.ENGEnabled, false.ToString());
            parameters.Add(NavigationParameters.EnabledPlayers, EnabledSelectPlayers.All.ToString());
            if (_CurrentItem.ShotInfo != null && _CurrentItem.ShotInfo.GameTimeInSeconds.HasValue)
            {
                parameters.Add(NavigationParameters.GameTime, _CurrentItem.ShotInfo.GameTimeInSeconds.Value.ToString());
            }
            parameters.Add(NavigationParameters.PeriodNumber, _CurrentItem.Period.Number.ToString());
            parameters.Add(NavigationParameters.ActionType, _CurrentItem.ActionType.Enum.ToString());
            parameters.Add(NavigationParameters.PlayerInput, true.ToString());

            // Whether the home or the guest player view is used follows whether the client team is
            // home.
            var view = _SelectTeamService.ClientTeam.IsHome ? SelectPlayerView.ViewNameHome : SelectPlayerView.ViewNameGuest;
            _RegionManager.RequestNavigate(RegionNames.SelectShotPlayer, new Uri(view + parameters.ToString(), UriKind.Relative));
        }

        /// <summary>
        /// Before the shot info is handed on, the choice is the opponent goalkeeper of the shot
        /// info; after it, the player of the action.
        /// </summary>
        private void performSelectPlayer(SelectedPlayer p)
        {
            // No current item means no open registration, so a stray choice is dropped.
            if (_CurrentItem == null)
                return;

            if (!_IsSelectingPlayer)
            {
                _CurrentItem.OpponentPlayer = p;
                return;
            }

            _CurrentItem.Player = p;
            // Held in a local because the cancel command run in the callback calls closePopup,
            // which sets _CurrentItem to null.
            var action = _CurrentItem;
            Call(() =>
            {
                // An action with a pass is saved with its pass position (RegisterShotFromVM).
                if (_ShotService.HasPass(action))
                    return action;
                return _ShotService.Save(action);
            }, saved =>
            {
                // Closing comes first; the pass step is then started from the returned action, not
                // from _CurrentItem.
                Commands.CancelShotCommand.Execute(null);
                // Only when both checks hold is the action handed on through RegisterPassEvent,
                // with GKPosAfterPass set; an action with a nonzero Id needs nothing more here.
                if (saved.Id == 0 && _ShotService.HasPass(saved))
                {
                    FireEvent(_EventAggregator, new RegisterPassEvent { Action = saved, GKPosAfterPass = true });
                }
            });
        }

        private void closePopup()
        {
            // A second close returns here, so the shared cancel command may fire after this
            // instance has already closed.
            if (!IsOpen)
                return;

            IsOpen = false;
            _IsSelectingPlayer = false;
            _CurrentItem = null;
            // Detaching the command stops player choices from other views from reaching this view
            // model while the popup is closed.
            RENTELIO.Selderex.Gui.Shots.Commands.SelectPlayerCommand.UnregisterCommand(SelectPlayerCommand);
            // Both regions are reset, so the next click starts from empty step views.
            _RegionManager.RequestNavigate(RegionNames.RegisterShotPopupContent, "EmptyView");
            _RegionManager.RequestNavigate(RegionNames.SelectShotPlayer, "EmptyView");
        }

        #region INavigationAware implementation

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Every navigation reuses this instance, so its state and its composite command
            // registrations persist.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The subscription is made on navigation to this view model, and rink clicks are
            // handled on the UI thread.
            EventSubscriptionsService.Subscribe<RinkClickedEvent>(handleRinkClicked, ThreadOption.UIThread);
        }
        #endregion
    }
}
