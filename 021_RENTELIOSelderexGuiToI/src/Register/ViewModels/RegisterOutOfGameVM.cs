/*
 * Registers an out-of-game event for a player and then shifts players off the ice so the count
 * matches what the rules allow. Navigation parameters pick either a new event for a jersey or an
 * existing event to edit. Saving validates the event, stores it and tries to shift the event's
 * player out at the event time. If too many skaters would stay on, a player-selection popup opens.
 * Its choice comes back through the shared SelectPlayerCommand into ShiftOut, and the shared
 * CancelAction ends the flow, re-checking the on-ice count and reopening the popup while it is
 * still too high.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using OutOfGameType = RENTELIO.Base.Enums.GameEnums.OutOfGameType;
using NavigationParameters = RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters;

namespace RENTELIO.Selderex.Gui.ToI.Register.ViewModels
{
    public class RegisterOutOfGameVM : ToIVMBase, IRegionMemberLifetime
    {
        private readonly IOutOfGameService _OutOfGameService;
        private readonly IRegionManager _RegionManager;
        private readonly IUnityContainer _Container;
        private readonly IIntermissionService _IntermissionService;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IShiftService _ShiftService;
        private readonly IGameTimeService _GameTimeService;
        private IPlayerInfoService _PlayerInfoService;

        public RegisterOutOfGameVM(IUnityContainer c)
        { 
            _Container = c;
            _OutOfGameService = c.Resolve<IOutOfGameService>();
            _RegionManager = c.Resolve<IRegionManager>();
            _IntermissionService = c.Resolve<IIntermissionService>();
            _TimeOnIceService = c.Resolve<ITimeOnIceService>();
            _ShiftService = c.Resolve<IShiftService>();
            _GameTimeService = c.Resolve<IGameTimeService>();
        }


        /// <summary>
        /// Prism removes this view model's view from the region when it is deactivated, so every
        /// navigation gets a fresh instance and a fresh PerformInit.
        /// </summary>
        public bool KeepAlive => false;

        private void PerformInit(int? jersey, int? evid)
        {
            // The player lookup used for on-ice checks depends on whether this client records the
            // home or the guest team.
            if (_TimeOnIceService.IsHomeClient) _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            else _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();

            // Every enum value is offered, NotSet included.
            this.Types = new List<OutOfGameType>();
            foreach (object value in Enum.GetValues(typeof(OutOfGameType)))
            {
                this.Types.Add((OutOfGameType)value);
            }
            Call(() =>
            {
                // An event id means editing an existing event; otherwise a new event is built for
                // the given jersey, which may be null.
                IsEditing = evid != null;
                if (!IsEditing) return _OutOfGameService.ConstructOutOfGame(jersey);
                return _OutOfGameService.GetById((int)evid);
            }, (OutOfGame ev) =>
            {
                setEvent(ev, IsEditing);
                // TimeInPeriod is computed from CurrentEvent, so the view is told to re-read it
                // after the event is replaced.
                RaisePropertyChanged(() => TimeInPeriod);
            });



            subscribeCommands();

        }

        private void setEvent(OutOfGame ev, bool setendtime)
        {
            CurrentEvent = ev;
            // An event with no type yet is shown as Penalty, so the type selector starts on a real
            // value.
            SelectedType = ev.OutOfGameType == OutOfGameType.NotSet ? OutOfGameType.Penalty : ev.OutOfGameType;
            // A period of 0 means none was set and is filled with the period now running.
            if (CurrentEvent.Period == 0) CurrentEvent.Period = _IntermissionService.CurrentPeriod.Number;
        }

        public string Period_Label => Translator.Translate("Period");
        public string TimeInPeriod_Label => Translator.Translate("Time in period");
        public string Jersey_Label => Translator.Translate("Player");
        public string OutOfGameType_Label => Translator.Translate("Type");
        public string Header_Label => Translator.Translate("Out Of Game");
        public string NonAffecting_Label => Translator.Translate("Affecting GS");


        public DelegateCommand SaveCommand { get; set; }
        public DelegateCommand<SelectedPlayer> ShiftOut { get; set; }
        public DelegateCommand CancelAction { get; set; }

        private void subscribeCommands()
        {
            SaveCommand = new DelegateCommand(performSave);
            ShiftOut = new DelegateCommand<SelectedPlayer>((x) =>
            {
                // Fires when a player is chosen in the selection popup, and shifts that player out
                // at the event's time.
                shiftPlayerOut(x.JerseyNumber);
            });
            CancelAction = new DelegateCommand(OnCancel, () => { return false; });
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings

        }

        private void OnCancel()
        {
            Call(() =>
            {
                // Unregisters itself first, so repeated cancels do not re-enter this handler
                // through the shared command.
                Commands.CancelAction.UnregisterCommand(CancelAction);
                if (_CurrentEvent == null) return;
                var players = PlayerInfoService.GetPlayersOnIce(_CurrentEvent.Period, _CurrentEvent.TimeInPeriod);
                HandleTooManyPlayersOnIce(players, _CurrentEvent.Period, _CurrentEvent.TimeInPeriod);
            });

        }
        #region Properties
        private bool _IsEditing;
        private OutOfGame _CurrentEvent;
        /// <summary>
        /// Set on edit event
        /// </summary>
        public bool IsEditing { get { return _IsEditing; } set { _IsEditing = value; RaisePropertyChanged(() => IsEditing); } }

        private void validate()
        {
            // Both checks throw MessageException, which performSave routes to HandleException, so
            // nothing is saved when either fails.
            if (!SelectedType.HasValue) throw new MessageException("You need to choose type!");
            // The time is checked against the length of the period running now, not against the
            // event's own period.
            if (!GameTimeValid(_IntermissionService.CurrentPeriod, this.CurrentEvent.TimeInPeriod))
            {
                throw new MessageException("Invalid time in period");
            }
        }

        private void performSave()
        {
            Call(() =>
            {
                validate();
                CurrentEvent.OutOfGameType = SelectedType.Value;
                _OutOfGameService.Save(CurrentEvent);
                // The saved jersey is handed on to the success step, which tries to shift that
                // player out.
                return CurrentEvent.Jersey;
            },
                (jersey) =>
                {
                    shiftPlayerOut(jersey);
                },
                HandleException);
        }



        private void shiftPlayerOut(int jersey)
        {
            Call(() =>
            {
                // Looks for the jersey among the players on ice at the event's period and time; if
                // none is found nothing is saved, and more than one match makes SingleOrDefault
                // throw.
                var player = _PlayerInfoService.GetPlayersOnIce(CurrentEvent.Period, CurrentEvent.TimeInPeriod).SingleOrDefault(x => x.Player.JerseyNumber == jersey);
                if (player == null) return false;
                var ev = _ShiftService.ConstructShift();
                ev.TimeInPeriod = _CurrentEvent.TimeInPeriod;
                ev.PlayersOut.Add(new ShiftPlayer() { JerseyNo = jersey });
                // The shift is stamped with the event's time and lists only this one player as
                // going out.
                _ShiftService.Save(ev, true);
                return true;
            }, (res) =>
            {
                // ShiftOut is taken off the shared selection command in every outcome, and
                // navigateSelectOutPlayer registers it again if another pick is needed.
                Commands.SelectPlayerCommand.UnregisterCommand(ShiftOut);
                // A successful shift or an edit closes the flow; only a new event whose player was
                // not on ice goes on to check whether someone else must leave.
                if (res || IsEditing)
                {
                    Commands.CancelAction.Execute(null);
                    return;
                }
                if (MustShiftOut(_CurrentEvent))
                {
                    navigateSelectOutPlayer();
                }
                else
                {
                    Commands.CancelAction.Execute(null);
                }
            }
            );
        }
        /// <summary>
        /// Opens the player-selection popup for the event's period and time with its close button
        /// disabled, so the operator must pick a player or cancel.
        /// </summary>
        private void navigateSelectOutPlayer()
        {
            var param = new Prism.Regions.NavigationParameters();
            param.Add(NavigationParameters.PlayersOnIce, bool.TrueString);
            param.Add(NavigationParameters.TimeInPeriod, this._CurrentEvent.TimeInPeriod.ToString());
            param.Add(NavigationParameters.Period, this._CurrentEvent.Period.ToString());
            param.Add(NavigationParameters.HeaderText, "Select player out");
            param.Add(NavigationParameters.EnableCloseButton, bool.FalseString);
            // Prism reads the parameters from the query string appended to the view's full type
            // name.
            var uri = new Uri(typeof(SelectPlayerView).FullName + param.ToString(), UriKind.Relative);
            _RegionManager.RequestNavigate(RegionNamesMainContent.PopupContentRegion, uri, (res) =>
            {
                // Commands are hooked up only after navigation completes, so the pick in the popup
                // reaches ShiftOut.
                Commands.ShowPopupCommand.Execute(bool.TrueString);
                Commands.SelectPlayerCommand.RegisterCommand(ShiftOut);
                Commands.CancelAction.RegisterCommandIfNotRegistered(CancelAction);
            }
            );
        }

        private bool MustShiftOut(OutOfGame ev)
        {
            // Only a game-situation-affecting penalty can force a shift-out.
            if (ev.OutOfGameType == OutOfGameType.Penalty && ev.IsGSAffecting)
            {
                // Both counts are taken one second after the event. Example: at 300 s with 4
                // skaters allowed and 5 on ice at 301 s, the result is true.
                int count = _ShiftService.AllowedPlayerCount(false, _CurrentEvent.Period, ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
                
                return count < _ShiftService.GetOnIceCount(null, false, ev.Period, ev.TimeInPeriod + 1);
            }
            else return false;
        }

        /// <summary>
        /// Runs in the cancel's background call: while more skaters stay on the ice than the event
        /// allows, the operator is asked on the UI thread for one more player to shift out.
        /// </summary>
        private void HandleTooManyPlayersOnIce(List<ToIPlayer> players, int period, int? timeinperiod)
        {
            // Goalkeepers are excluded, so only skaters are compared with the allowed count.
            var skaters = players.Count(x => x.OnIceInfo.CurrentPosition != PlayerEnums.Position.GK);
            // Example: 4 skaters allowed one second after the event and 5 on ice means another
            // player must be picked.
            if (_ShiftService.AllowedPlayerCount(false, period, timeinperiod.HasValue ? timeinperiod.Value + 1 : 0) < skaters)
            {
                // Navigation and popups must run on the UI thread, so the popup is queued through
                // the dispatcher.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(navigateSelectOutPlayer));
            }
        }

        public bool GameTimeValid(Period p, int? seconds)
        {
            // A missing time is invalid; a time equal to the period length is valid. Example: with
            // length 1200, 1200 passes and 1201 fails.
            if (!seconds.HasValue) return false;

            else if (seconds.Value > p.ActualLength) return false;
            return true;
        }

        /// <summary>
        /// Depends on both CurrentEvent and SelectedType, so both setters raise a change for it.
        /// </summary>
        public bool IsPenalty => (CurrentEvent != null && SelectedType == OutOfGameType.Penalty);

        public bool CanSetEnding
        {
            get
            {
                if (!SelectedType.HasValue) return false;
                return SelectedType.Value == OutOfGameType.Penalty;
            }
        }
        public OutOfGame CurrentEvent
        {
            get { return _CurrentEvent; }
            set
            {
                _CurrentEvent = value;
                RaisePropertyChanged(() => CurrentEvent);
                RaisePropertyChanged(() => IsPenalty);
            }
        }

        public string TimeInPeriod
        {
            get
            {
                // With no event loaded yet the view shows a zero clock.
                if (CurrentEvent == null)
                    return "00:00";
                else
                    return CurrentEvent.TimeInPeriod.ToRENTELIOGameTimeFormat(true);
            }
            set
            {
                // The typed text is parsed back into the game-time value stored on the event.
                CurrentEvent.TimeInPeriod = value.ParseRENTELIOGameTime();
                RaisePropertyChanged(() => TimeInPeriod);
            }
        }

        private OutOfGameType? _SelectedType;
        public OutOfGameType? SelectedType
        {
            get { return _SelectedType; }
            set
            {
                _SelectedType = value;
                RaisePropertyChanged(() => SelectedType);
                RaisePropertyChanged(() => IsPenalty);
                // IsPenalty and CanSetEnding are derived from the type, so the view is told to
                // re-read them.
                RaisePropertyChanged(() => CanSetEnding);
            }
        }

        private List<OutOfGameType> _Types;
        public List<OutOfGameType> Types { get { return _Types; } set { _Types = value; } }
        #endregion

        public override bool IsNavigationTarget(Prism.Regions.NavigationContext navigationContext) => true;
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            var jersey = navigationContext.Parameters[NavigationParameters.PlayerJersey] as string;
            var id = navigationContext.Parameters[NavigationParameters.EventId] as string;
            // A missing, unparsable or zero value stays 0 and becomes null below. Example: EventId
            // "17" opens event 17 for editing, while no EventId builds a new event for the jersey.
            int jers = 0; int evid = 0;
            int.TryParse(id, out evid);
            int.TryParse(jersey, out jers);
            int? jersey1 = jers == 0 ? null : (int?)jers;
            int? evid1 = evid == 0 ? null : (int?)evid;
            PerformInit(jersey1, evid1);


        }
    }
}
