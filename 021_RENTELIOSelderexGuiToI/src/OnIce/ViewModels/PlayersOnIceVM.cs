/*
 * Drives the players-on-ice panel: it shows who is on ice at each position, counts time per
 * occupied position, and starts shifts, position switches, group saves and chat snapshots. The
 * constructor resolves shared services from the Unity container. OnNavigatedTo then runs
 * PerformInit, which picks the home or guest services, creates the time dictionary and loads the
 * current players, and only after that builds the commands and subscribes to events. Clock updates
 * add elapsed time to the counter for each occupied position, while shift and game-information
 * events reload the player list and reconcile it with the entries already shown. PlayersOnIce and
 * OnIceTime are shared with background-thread event handlers, so changes to them are made under
 * locks.
 */
using Prism.Regions;
using RENTELIO.Selderex.Gui.ToI.Base;
using Prism.Events;
using Prism.Commands;
using System;
using Unity;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Base.Extensions;
using System.Linq;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using System.Windows.Input;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Constants;
using RENTELIO.Types.Common;
using RENTELIO.Selderex.Gui.ToI.Utility;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Selderex.Gui.ToI.Player;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.OnIce.ViewModels
{
    public class PlayersOnIceVM : ToIVMBase, IRegionMemberLifetime
    {
        private const int PlayerPositionCount = 4;

        /// <summary>
        /// Resolved once, either in the constructor or from its arguments, and never reassigned.
        /// </summary>
        private readonly IEventAggregator _EventAggregator;
        private readonly IUnityContainer _Container;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IRegionManager _RegionManager;
        private readonly IShiftService _ShiftService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IGameInformationService _GameInformationService;
        private readonly IGroupService _groupService;
        private readonly IChatService _chatService;

        /// <summary>
        /// Assigned in PerformInit from the home or guest registrations according to
        /// _TimeOnIceService.IsHomeClient; until OnNavigatedTo has run they are null, so
        /// UpdatePlayersOnIce cannot run before then.
        /// </summary>
        private IPlayerSelectorService _PlayerSelectorService;
        private IPlayersOnIceService _PlayersOnIceService;
        private IPlayerInfoService _PlayerInfoService;

        /// <summary>
        /// Target position for the next shift. performSelectPlayer and dropHandler set it,
        /// resetDialog clears it, and performSingleShift throws when it is empty.
        /// </summary>
        private Nullable<Position> _ShiftPosition;
        /// <summary>
        /// The shift being resolved when too many players would be on ice; set by
        /// navigateSelectPlayerOut.
        /// </summary>
        private Shift _CurrentEvent;
        /// <summary>
        /// Latest clock reported by ClockUpdateEvent, or null before the first one arrives; it is
        /// the baseline for time differences and supplies the time for snapshots and popup
        /// parameters.
        /// </summary>
        private ClockUpdateInfo _LastClockUpdate = null;
        private OnIceCollection _PlayersOnIce;
        /// <summary>
        /// Keyed by position rather than by player, so a counter is reset whenever a player enters
        /// or leaves that position.
        /// </summary>
        private Dictionary<Position, TimeDisplayDTO> _onIceTime;

        /// <summary>
        /// The home- or guest-specific services are not resolved here, because choosing them
        /// depends on _TimeOnIceService, which PerformInit reads.
        /// </summary>
        public PlayersOnIceVM(IUnityContainer c, ITimeOnIceService tois)
        {
            _Container = c;
            _EventAggregator = c.Resolve<IEventAggregator>();
            _TimeOnIceService = tois;
            _RegionManager = _Container.Resolve<IRegionManager>();
            _ShiftService = _Container.Resolve<IShiftService>(); ;
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _GameInformationService = _Container.Resolve<IGameInformationService>();
            _chatService = _Container.Resolve<IChatService>();
            _groupService = _Container.Resolve<IGroupService>();
        }

        public string OnIce_Label { get { return Translator.Translate("Players on ice"); } }

        public string LoadPlayers_Tooltip { get { return Translator.Translate("Load starting players from gameclient"); } }

        public string ShiftOut_Tooltip { get { return Translator.Translate("Shift out all players"); } }

        public string AllowedPlayers
        {
            get
            {
                // Asks for the allowed count one time unit ahead of the current time: at time 120
                // the count for 121 is shown. Refreshed after each player reload and on
                // PlayerOutOfGameEvent.
                return Translator.Translate(_ShiftService.AllowedPlayerCount(true, CurrentPeriod, CurrentTime + 1).ToString());
            }
        }
        public string Snapshot_Tooltip { get { return Translator.Translate("Send players on ice in chat"); } }

        public string PPMode_Label { get { return Translator.Translate("You have powerplay"); } }

        public string SaveCurrent_Tooltip { get { return Translator.Translate("Save current players to group"); } }

        /// <summary>
        /// Stores the drop target first, because performSingleShift reads it from _ShiftPosition. A
        /// player whose in-game position is GK and who is dropped on another position goes through
        /// ShiftGoalie, but only when the GK spot is not already held by a goalkeeper; in that case
        /// a message error is raised and nothing is shifted. Every other drop is a normal single
        /// shift.
        /// </summary>
        public void dropHandler(ToIPlayer plr, Position tag)
        {
            _ShiftPosition = tag;
            if (plr.Player.PositionInGame == Position.GK && tag != plr.Player.PositionInGame)
            {
                ToIPlayer current = CurrentPlayersOnIce.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == Position.GK);
                if (current != null && current.Player.IsGK)
                {
                    HandleException(new MessageException("Only 2 goalkeepers are allowed on ice"));
                    return;
                }
                ShiftGoalie(plr.Player, tag, null);
                return;
            }
            performSingleShift(plr.Player);
        }

        /// <summary>
        /// Does nothing when the player is already at the target. Otherwise it records a
        /// PositionSwitch between the target and the player's current position at the current
        /// period and time, and the shift service saves it. The player must have a current
        /// position, since .Value is read.
        /// </summary>
        public void SwithPositions(PlayerOnIceDTO plr, Position toPosition)
        {
            if (plr.Player.OnIceInfo.CurrentPosition == toPosition)
            {
                return;
            }

            Call(() =>
            {
                PositionSwitch positionSwitch = new PositionSwitch()
                {
                    Position1 = toPosition,
                    Position2 = plr.Player.OnIceInfo.CurrentPosition.Value,
                    Period = CurrentPeriod,
                    TimeInPeriod = CurrentTime
                };

                return positionSwitch;
            }, (res) =>
            {
                _ShiftService.Save(res, true);
            });
        }

        /* Commands */

        public DelegateCommand<SelectedPlayer> SelectPlayerCommand { get; set; }

        public DelegateCommand CancelSelectPlayerCommand { get; set; }

        public DelegateCommand<Nullable<Position>> ShowSelectPlayer { get; set; }

        public DelegateCommand<SelectedPlayer> SelectPlayerOutCommand { get; set; }

        public DelegateCommand PerformLoadStartingCommand { get; set; }

        public DelegateCommand PerformEndShiftCommand { get; set; }

        public DelegateCommand PerformSnapshotCommand { get; set; }

        public DelegateCommand PerformShiftOutCommand { get; set; }

        public DelegateCommand PerformSaveToGroup { get; set; }

        /// <summary>
        /// Called on every OnNavigatedTo, so each navigation creates new command instances.
        /// Handlers registered on shared composite commands refer to whichever instances exist at
        /// that moment.
        /// </summary>
        private void subscribeCommands()
        {
            ShowSelectPlayer = new DelegateCommand<Nullable<Position>>(performSelectPlayer);
            SelectPlayerCommand = new DelegateCommand<SelectedPlayer>(performSingleShift);
            CancelSelectPlayerCommand = new DelegateCommand(() =>
            {
                resetDialog();
            });
            PerformLoadStartingCommand = new DelegateCommand(performLoadStartingPlayers);
            PerformEndShiftCommand = new DelegateCommand(performEndShiftCommand);
            PerformSnapshotCommand = new DelegateCommand(PerformSnapShot);
            PerformShiftOutCommand = new DelegateCommand(performShiftOut);
            PerformSaveToGroup = new DelegateCommand(performSaveToGroup);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        /// <summary>
        /// Collects every on-ice player except the one at the GK position and wraps them in a
        /// CustomGroup named by getName, stamped with the team and the current period and time.
        /// Each GroupPlayer keeps its current position, and the group service saves the group.
        /// </summary>
        private void performSaveToGroup()
        {
            Call(() =>
            {
                List<ToIPlayer> saveLst = PlayersOnIce.Where(x => x.Player != null && x.Player.OnIceInfo.CurrentPosition != Position.GK).Select(x => x.Player).ToList<ToIPlayer>();
                CustomGroup group = new CustomGroup()
                {
                    Name = getName(saveLst.Count),
                    Team = _TimeOnIceService.Team,
                    Players = new GroupPlayerList(),
                    TimeInPeriod = CurrentTime,
                    Period = CurrentPeriod
                };
                group.Players.AddRange(saveLst.Select<ToIPlayer, GroupPlayer>(plr => new GroupPlayer(plr.Player)
                {
                    Position = plr.OnIceInfo.CurrentPosition
                }).ToList());

                return group;
            }, (res) =>
            {
                _groupService.Save(res);
            });
        }

        /// <summary>
        /// Builds the next group name from names already saved. A name counts as PP or BP when it
        /// contains that text in any letter case. A powerplay gives PP, fewer skaters than one
        /// below the maximum on ice gives BP, and otherwise the name is Group followed by the total
        /// number of groups plus one. Example: with groups PP1, BP1 and BP2, short-handed and no
        /// powerplay, the result is BP3.
        /// </summary>
        private string getName(int onIceCount)
        {
            List<string> names = _groupService.GetGroups().Select(x => x.Name).ToList<string>();
            int bpCount = names.Count(x => x.ToLower().Contains("bp"));
            int ppCount = names.Count(x => x.ToLower().Contains("pp"));
            int allCount = names.Count();

            if (_TimeOnIceService.HasPowerplay(CurrentPeriod, CurrentTime))
            {
                return string.Format("PP{0}", ppCount + 1);
            }
            else if (onIceCount < GameConstants.OnIceMaxPlayerCount - 1)
            {
                return string.Format("BP{0}", bpCount + 1);
            }
            else
            {
                return string.Format("Group{0}", allCount + 1);
            }

        }

        /// <summary>
        /// Sends the Delete key name through the shared keyboard input command, so the shift-out is
        /// done by whatever handles that key. PlayersOnIce is not changed here.
        /// </summary>
        private void performShiftOut()
        {
            Commands.KeyboardInputCommand.Execute(System.Windows.Input.Key.Delete.ToString());
        }

        private void PerformSnapShot()
        {

            Call(() =>
            {

                // Jerseys keep the order of CurrentPlayersOnIce, and a null jersey formats as
                // empty, leaving only a space.
                List<int?> jerseys = CurrentPlayersOnIce.Select(x => x.Jersey).ToList();
                string jearseyFormat = " {0}";
                // Before the first clock update the time comes from the shift service. The chat
                // line reads as the game time, the team short name and then each jersey, for
                // example "12:34 ABC 7 19 22".
                string time = (_LastClockUpdate != null ? _LastClockUpdate.TimeInPeriod : CurrentTime).ToRENTELIOGameTimeFormat(true);
                string msg = string.Format("{0} {1}", time, _TimeOnIceService.Team.ShortName);
                jerseys.ForEach(x => msg += string.Format(jearseyFormat, x));
                _chatService.Say(msg);
            });
        }

        /// <summary>
        /// resetDialog runs first because it clears _ShiftPosition, so the new target is set only
        /// after it. Without a clock update only the period is passed, fixed at 1.
        /// </summary>
        private void performSelectPlayer(Nullable<Position> obj)
        {
            resetDialog();
            _ShiftPosition = obj;
            Prism.Regions.NavigationParameters parms = new Prism.Regions.NavigationParameters();
            if (_LastClockUpdate != null)
            {
                parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.TimeInPeriod, _LastClockUpdate.TimeInPeriod.ToString());
                parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.Period, _LastClockUpdate.CurrentPeriod.ToString());
            }
            else
            {
                parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.Period, "1");
            }
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.HeaderText, "Select player in");
            // The relative URI is the view's full type name followed by the query string built
            // from parms.
            Uri selectPlayerView = new Uri(typeof(SelectPlayerView).FullName + parms.ToString(), UriKind.Relative);

            // Once navigation completes, the popup is shown and this instance's
            // SelectPlayerCommand becomes the only command registered on the shared composite, so
            // a selection reaches this view model alone. Cancel is also registered.
            navigate(RegionNamesMainContent.PopupContentRegion, selectPlayerView, (res) =>
            {
                Commands.ShowPopupCommand.Execute("True");
                Commands.SelectPlayerCommand.RegisterCommandIfNotRegistered(SelectPlayerCommand);
                Commands.SelectPlayerCommand.RegisteredCommands.Where(c => c != SelectPlayerCommand).ToList().ForEach(x =>
                {
                    Commands.SelectPlayerCommand.UnregisterCommand(x);
                });

                Commands.CancelAction.RegisterCommand(CancelSelectPlayerCommand);
            });
        }

        /// <summary>
        /// The position is copied before resetDialog, because resetDialog sets _ShiftPosition to
        /// null.
        /// </summary>
        private void performSingleShift(SelectedPlayer obj)
        {

            if (!_ShiftPosition.HasValue)
            {
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("Missing position to shift on");
            }
            Position pos = _ShiftPosition.Value;
            resetDialog();
            ShiftPlayer(obj, pos);
        }

        private void performEndShiftCommand()
        {

        }

        private void performLoadStartingPlayers()
        {
            // Runs gi, which builds and saves the starting lineup; the bool it returns is ignored.
            Call<bool>(gi, (res) => { });
        }

        /// <summary>
        /// Closes the popup by navigating its region to EmptyView, detaches this instance's select
        /// and cancel commands, and clears the pending target position.
        /// </summary>
        private void resetDialog()
        {
            _ShiftPosition = null;
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.ToI.Constants.RegionNamesMainContent.PopupContentRegion, "EmptyView");
            Commands.SelectPlayerCommand.UnregisterCommand(SelectPlayerCommand);
            Commands.CancelAction.UnregisterCommand(CancelSelectPlayerCommand);
            Commands.ShowPopupCommand.Execute("False");
        }

        private void navigate(string region, Uri uri, Action<NavigationResult> action)
        {
            _RegionManager.RequestNavigate(region, uri, action);
        }

        private void navigateSelectPlayerOut(Shift ev)
        {
            // The limit is checked one time unit after the shift time, or at 0 when the shift has
            // no time. With a limit of 5 the popup reads "Only 5 players are allowed on ice,
            // select player to shift out.".
            Int32 max = _ShiftService.AllowedPlayerCount(true, ev.Period, ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
            _CurrentEvent = ev;
            Prism.Regions.NavigationParameters parms = new Prism.Regions.NavigationParameters();
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.PlayersOnIce, Boolean.TrueString);
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.TimeInPeriod, _CurrentEvent.TimeInPeriod.ToString());
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.Period, _CurrentEvent.Period.ToString());
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.DescriptionText, String.Format("Only {0} players are allowed on ice, select player to shift out.", max));
            parms.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.EnableNoneButton, Boolean.FalseString);
            // The popup opens in players-on-ice mode with the None button disabled, and the
            // shift-out command is registered only once.
            navigate(parms, typeof(SelectPlayerView).FullName, res =>
            {
                if (!Commands.SelectPlayerCommand.RegisteredCommands.Contains(SelectPlayerOutCommand))
                {
                    Commands.SelectPlayerCommand.RegisterCommand(SelectPlayerOutCommand);
                }
            });
        }

        /// <summary>
        /// Always targets the popup region. Cancel is registered only if it is missing, and the
        /// caller's callback runs after the popup has been shown.
        /// </summary>
        private void navigate(Prism.Regions.NavigationParameters query, string viewname, Action<NavigationResult> callback)
        {
            Uri uri = new Uri(viewname + query.ToString(), UriKind.Relative);
            _RegionManager.RequestNavigate(RENTELIO.Selderex.Gui.ToI.Constants.RegionNamesMainContent.PopupContentRegion, uri, res =>
            {
                Commands.ShowPopupCommand.Execute(Boolean.TrueString);
                if (!Commands.CancelAction.RegisteredCommands.Contains(CancelSelectPlayerCommand))
                {
                    Commands.CancelAction.RegisterCommand(CancelSelectPlayerCommand);
                }
                if (callback != null)
                {
                    callback(res);
                }
            });
        }

        /// <summary>
        /// Every handler runs on a background thread, which is why player and time updates lock
        /// their collections.
        /// </summary>
        private void subscribeEvents()
        {
            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(UpdateTimeOnIce, ThreadOption.BackgroundThread, null, true);
            EventSubscriptionsService.Subscribe<PlayerOutOfGameEvent>(x =>
            {
                RaisePropertyChanged(() => AllowedPlayers);
                RaisePropertyChanged(() => IsInPPMode);
            }, ThreadOption.BackgroundThread, null, true);
            EventSubscriptionsService.Subscribe<PlayersShiftedEvent>(x =>
            {
                UpdatePlayersOnIce(CurrentPeriod, CurrentTime);
                RaisePropertyChanged(() => CanGetStarting);
            }, ThreadOption.BackgroundThread, null, true);
            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x =>
            {
                UpdatePlayersOnIce(CurrentPeriod, CurrentTime);
                RaisePropertyChanged(() => CanShiftAllOut);
            }, ThreadOption.BackgroundThread, null, false);
        }

        /// <summary>
        /// The baseline is the last clock time, or the shift service time for the period before any
        /// update. The difference is taken and the new update stored before the check, so a clock
        /// that stands still or goes back still moves the baseline. Example: baseline 100 and event
        /// 103 add 3 to each occupied position. A null event, as sent from PerformInit, leaves the
        /// difference at 0 and changes nothing.
        /// </summary>
        private void UpdateTimeOnIce(ClockUpdateEvent ev)
        {
            int current = 0;

            if (_LastClockUpdate == null)
            {
                current = ShiftService.GetTime(CurrentPeriod);
            }
            else
            {
                current = _LastClockUpdate.TimeInPeriod;
            }
            List<Position?> onIcePos = null;

            // Positions are copied under the lock so the counting loop does not iterate the shared
            // collection.
            lock (PlayersOnIce)
            {
                onIcePos = PlayersOnIce.Select(x => x.Player.OnIceInfo.CurrentPosition).ToList();
            }

            int diff = 0;

            if (ev != null)
            {
                diff = ev.ClockUpdate.TimeInPeriod - current;
                _LastClockUpdate = ev.ClockUpdate;
            }

            if (diff < 1)
            {
                return;
            }

            lock (OnIceTime)
            {
                foreach (Position? pos in onIcePos)
                {
                    // A position seen for the first time gets a zeroed counter without this
                    // difference; only existing counters are incremented. Every on-ice entry must
                    // have a position, since .Value is read.
                    if (!OnIceTime.ContainsKey(pos.Value))
                    {
                        OnIceTime.Add(pos.Value, new TimeDisplayDTO());
                    }
                    else
                    {
                        OnIceTime[pos.Value].Inc(diff);
                    }
                }
            }
            RaisePropertyChanged(() => OnIceTime);
        }

        /// <summary>
        /// Reconciles the shown list with the players reported for the given period and time:
        /// departed and moved entries are handled first, positions are then refreshed, and finally
        /// players with a position who are not yet shown are added.
        /// </summary>
        private void UpdatePlayersOnIce(int period, Nullable<int> gametime)
        {
            if (PlayersOnIce == null)
            {
                PlayersOnIce = new OnIceCollection();
            }

            List<ToIPlayer> plrsonice = _PlayerInfoService.GetPlayersOnIce(period, gametime);

            lock (PlayersOnIce)
            {
                removeShiftedPlayers(plrsonice); //Remove og swap players
                updatePositions(plrsonice); //Update positions

                List<ToIPlayer> onice = plrsonice.Where(x => x.OnIceInfo.CurrentPosition != null).ToList<ToIPlayer>();

                foreach (ToIPlayer plr in onice)
                {
                    addPlayer(plr, plr.OnIceInfo.CurrentPosition.Value);
                }
            }

            RaisePropertyChanged(() => AllowedPlayers);
            RaisePropertyChanged(() => IsInPPMode);
        }

        /// <summary>
        /// Entries whose jersey is missing from the new list are removed. Entries still present but
        /// at another position are also removed and then added back at the end. Both kinds have the
        /// counter of their old position reset, which works because updatePositions has not yet
        /// changed that position. Example: player 7 moving from LD to RD resets LD, is re-added,
        /// and then gets RD from updatePositions.
        /// </summary>
        private void removeShiftedPlayers(List<ToIPlayer> plrsonice)
        {
            List<PlayerOnIceDTO> remove = PlayersOnIce
                .Where(x =>
                        {
                            return !plrsonice.Any(p => p.Player.JerseyNumber == x.Player.Jersey);
                        }).ToList();

            List<PlayerOnIceDTO> swap = (from x in PlayersOnIce
                                         where plrsonice.Any(p =>
                                         {
                                             return (x.Player.Jersey == p.Player.JerseyNumber &&
                                                     x.Player.OnIceInfo.CurrentPosition != p.OnIceInfo.CurrentPosition);
                                         })
                                         select x).ToList();

            remove.AddRange(swap);

            lock (OnIceTime)
            {
                remove.ForEach(p =>
                {
                    PlayersOnIce.Remove(p);
                    if (OnIceTime.ContainsKey(p.Player.OnIceInfo.CurrentPosition.Value))
                    {
                        OnIceTime[p.Player.OnIceInfo.CurrentPosition.Value] = new TimeDisplayDTO();
                    }
                });
            }

            swap.ForEach(PlayersOnIce.Add);
        }

        /// <summary>
        /// Every remaining entry must match exactly one reported jersey. removeShiftedPlayers has
        /// already dropped entries with no match, and a duplicate jersey makes SingleOrDefault
        /// throw.
        /// </summary>
        private void updatePositions(List<ToIPlayer> plrsonice)
        {
            foreach (PlayerOnIceDTO plr in PlayersOnIce)
            {
                plr.Player.OnIceInfo.CurrentPosition = (from x in plrsonice
                                                        where x.Jersey == plr.Player.Jersey
                                                        select x).SingleOrDefault().OnIceInfo.CurrentPosition;
            }
        }

        /// <summary>
        /// An already shown jersey is skipped, so repeated reloads do not duplicate entries. A new
        /// entry starts its position's counter from zero.
        /// </summary>
        private void addPlayer(ToIPlayer player, Position pos)
        {
            if (PlayersOnIce.Any(x => x.Player.Player.JerseyNumber == player.Player.JerseyNumber))
            {
                return;
            }

            lock (OnIceTime)
            {
                OnIceTime[pos] = new TimeDisplayDTO();
            }

            PlayersOnIce.InsertPlr(new PlayerOnIceDTO(player));
        }

        /// <summary>
        /// Returns every position except None that no shown player holds, in descending numeric
        /// order of the enum. Each shown player must have a position.
        /// </summary>
        private List<Position> GetEmptyPositions()
        {
            List<Position> result = new List<Position>();

            foreach (object position in Enum.GetValues(typeof(Position)))
            {
                Position posenum = (Position)position;
                if (posenum != Position.None && !_PlayersOnIce.Any(p => p.Player.OnIceInfo.CurrentPosition.Value == posenum))
                {
                    result.Add(posenum);
                }
            }
            return result.OrderByDescending(x => (int)x).ToList();
        }

        public bool CanGetStarting
        {
            get
            {
                // True only in the first period at time 0.
                return _IntermissionService.CurrentPeriod.Number == 1 && GameTimeService.TimeInPeriod == 0;
            }
        }

        public bool CanShiftAllOut
        {
            get
            {
                // True once the current period has ended.
                return IntermissonService.CurrentPeriod.IsEnded;
            }
        }

        public OnIceCollection PlayersOnIce { get { return _PlayersOnIce; } set { _PlayersOnIce = value; RaisePropertyChanged(() => PlayersOnIce); } }
        public Dictionary<Position, TimeDisplayDTO> OnIceTime { get { return _onIceTime; } set { _onIceTime = value; RaisePropertyChanged(() => OnIceTime); } }

        /// <summary>
        /// Order matters: the services must exist before UpdatePlayersOnIce calls
        /// _PlayerInfoService, and OnIceTime must exist before the removal and add steps lock it. A
        /// lock on null throws.
        /// </summary>
        private void PerformInit()
        {
            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayersOnIceService = _Container.Resolve<IHomePlayersOnIceService>();
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                _PlayersOnIceService = _Container.Resolve<IGuestPlayersOnIceService>();
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
            }

            OnIceTime = new Dictionary<Position, TimeDisplayDTO>();
            UpdatePlayersOnIce(CurrentPeriod, CurrentTime);
            UpdateTimeOnIce(null);
            RaisePropertyChanged(() => CanGetStarting); //Force update button
            RaisePropertyChanged(() => CanShiftAllOut);
        }
        /// <summary>
        /// Returning true reuses this instance for every navigation to the view, so OnNavigatedTo
        /// and its initialization run again on the same object.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
            subscribeCommands();
            subscribeEvents();
        }

        /// <summary>
        /// Builds the starting lineup for the current period, reusing the period's saved shift or a
        /// new one, and replaces its incoming players. GK-type positions are filled first with
        /// matching unused players, then defence positions, then a fallback goalie if no GK was
        /// placed, and finally every other unfilled non-GK position with the first unused player.
        /// It returns false when no starting players are available or none were placed; otherwise
        /// it saves the shift.
        /// </summary>
        private bool gi()
        {
            List<ToIPlayer> plrsonice = PlayerInfoService.GetStartingPlayers(IntermissonService.CurrentPeriod.Number);

            if (plrsonice == null)
            {
                return false;
            }

            Shift ev = ShiftService.GetShift(IntermissonService.CurrentPeriod.Number, true);

            ev = ev != null ? ev : ShiftService.ConstructShift();

            ev.PlayersIn = new List<ShiftPlayer>();

            List<Position> posit = ShiftService.GetPositionsByType(RENTELIO.Base.Enums.PlayerEnums.Type.GK);
            List<Position> defend = ShiftService.GetPositionsByType(RENTELIO.Base.Enums.PlayerEnums.Type.D);

            foreach (Position p in posit)
            {
                ToIPlayer plr = plrsonice.FirstOrDefault(x => x.Player.PositionInGame == p && !ev.PlayersIn.Any(sp => sp.JerseyNo == x.Player.JerseyNumber));
                ev.PlayersIn.AddIn(plr, p);
            }

            foreach (Position d in defend)
            {
                ToIPlayer plr = plrsonice.FirstOrDefault(x => x.Player.PositionInGame == d && !ev.PlayersIn.Any(sp => sp.JerseyNo == x.Player.JerseyNumber));
                ev.PlayersIn.AddIn(plr, d);
            }
            //Goalie, only when the goalie-position pass left the goal empty

            ToIPlayer goalie = ev.PlayersIn.Any(sp => sp.Position == Position.GK) ? null : plrsonice.FirstOrDefault(x => x.Player.PositionInGame == Position.None || x.Player.PositionInGame == Position.GK);

            ev.PlayersIn.AddIn(goalie);

            // A null type asks for positions of every type. Positions already filled and the GK
            // position are excluded.
            List<Position> allPlayers = ShiftService.GetPositionsByType(null).Where(p => !ev.PlayersIn.Any(plr => plr.Position.Value == p) && p != Position.GK).ToList();

            foreach (Position p in allPlayers)
            {
                // The Where is deferred, so each pass sees the players added in earlier passes and
                // never picks the same jersey twice.
                IEnumerable<ToIPlayer> nf = plrsonice.Where(x => !ev.PlayersIn.Any(plr => plr.JerseyNo == x.Jersey));
                ev.PlayersIn.AddIn(nf.FirstOrDefault(), p);
            }

            if (!ev.PlayersIn.Any())
            {
                return false;
            }

            ShiftService.Save(ev, true);
            return true;
        }

    }
}
