/*
 * A view model for one team's panel, which shows two goalkeeper buttons and four extra-player
 * buttons. The home or guest side is chosen on each navigation. PerformInit resolves that side's
 * player services, builds empty button slots, fills them through updatePlayers, and then creates
 * the commands and event subscriptions. Selection changes, shifts, matching player updates and
 * some clock steps reload the slots, and shifts also copy on-ice positions onto the shown players.
 * Goalie and extra shifts go through ShiftPlayer, while a drop onto an extra slot builds change
 * records, shows their diffs and saves them only when the user confirms.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.ToI.Base;
using static RENTELIO.Selderex.Gui.ToI.Constants.Enums;
using Unity;
using RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Common;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Base.Enums;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;
using Line = RENTELIO.Base.Enums.PlayerEnums.Line;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    public class GKExtraVM : ToIVMBase, IRegionMemberLifetime
    {

        #region Properties

        /// <summary>
        /// The updatePlayers loops stop at these counts, so only the first two goalkeepers and the
        /// first four extra players returned by the service are ever shown.
        /// </summary>
        private const int GK_BTN_CNT = 2;
        private const int PLR_BTN_CNT = 4;

        /// <summary>
        /// Returning false lets Prism remove this view from its region when it is deactivated
        /// instead of keeping it alive.
        /// </summary>
        public bool KeepAlive { get { return false; } }
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IShiftService _ShiftService;
        private readonly IOutOfGameService _OutOfGameService;
        private readonly IGameTimeService _GameTimeService;
        private readonly IIntermissionService _IntermissionService;
        private readonly ITimeOnIceService _TimeOnIceService;
        /// <summary>
        /// These two fields are not readonly because PerformInit assigns them after checking
        /// IsHomeClient. They stay null until the first navigation, so updatePlayers and HandleDrop
        /// must not run before then.
        /// </summary>
        private IPlayerSelectorService _PlayerSelectorService;
        private readonly IRegionManager _RegionManager;
        private IPlayerInfoService _PlayerInfoService;

        private ClockUpdateInfo _LastClockUpdate;


        #endregion Properties


        #region Instantiate

        /// <summary>
        /// Only services shared by both sides are resolved here, and the home or guest services are
        /// left to PerformInit.
        /// </summary>
        public GKExtraVM(IUnityContainer c)
        {
            _Container = c;
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _ShiftService = _Container.Resolve<IShiftService>();
            _OutOfGameService = _Container.Resolve<IOutOfGameService>();
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _RegionManager = _Container.Resolve<IRegionManager>();

        }
        #endregion

        /// <summary>
        /// The order matters: services must be resolved and the slot collections built before
        /// updatePlayers indexes into them, and the commands are created after the first fill.
        /// </summary>
        private void PerformInit()
        {
            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
            }
            else
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
            }

            // Every slot starts with a null player, and updatePlayers then assigns or clears it.
            GoalKeepers = new List<SelectPlayerButtonDTO>
            {
                new SelectPlayerButtonDTO(null),
                new SelectPlayerButtonDTO(null)
            };

            ExtraPlayers = new Dictionary<ExtraTagEnum, SelectPlayerButtonDTO>
            {
                { ExtraTagEnum.Extra1, new SelectPlayerButtonDTO(null) },
                { ExtraTagEnum.Extra2, new SelectPlayerButtonDTO(null) },
                { ExtraTagEnum.Extra3, new SelectPlayerButtonDTO(null) },
                { ExtraTagEnum.Extra4, new SelectPlayerButtonDTO(null) }
            };

            updatePlayers(CurrentPeriod, CurrentTime);

            subscribeCommands();
            subscribeEvents();
        }

        private void updatePlayers(int period, int? timeinperiod)
        {

            var plrs = _PlayerInfoService.GetPlayerInfoByLine(0, period, timeinperiod);

            for (int i = 0; i < GK_BTN_CNT; i++)
            {
                // ElementAtOrDefault gives null past the end, so if only one goalkeeper is
                // returned, the second slot receives SetPlayer(null) and shows empty.
                var plr = plrs.ElementAtOrDefault(i);
                GoalKeepers[i].SetPlayer(plr);
            }

            plrs = _PlayerInfoService.GetPlayerInfoByLine(5, period, timeinperiod);

            // All extra slots are cleared first, so a slot keeps no stale player when fewer are
            // returned. For example, with two extra players, slots 0 and 1 are set and slots 2 and
            // 3 stay empty.
            ExtraPlayers.ForEach(x =>
            {
                x.Value.SetPlayer(null);
            });

            for (int i = 0; i < PLR_BTN_CNT; i++)
            {
                var plr = plrs.ElementAtOrDefault(i);
                if(plr != null)
                {
                    // The index is cast to ExtraTagEnum for the lookup, so the dictionary indexer
                    // throws KeyNotFoundException if the cast value is not one of the four keys
                    // added in PerformInit.
                    ExtraPlayers[(ExtraTagEnum)i].SetPlayer(plr);
                }
            }
            // The slot objects are changed in place rather than replaced, so change notifications
            // are raised here explicitly.
            RaisePropertyChanged(() => GoalKeepers);
            RaisePropertyChanged(() => ExtraPlayers);
        }

        public string Position_Label { get { return Translator.Translate("Position"); } }
        public string GoalKeepers_Label { get { return Translator.Translate("Goalkeepers"); } }
        public string ExtraPlayers_Label { get { return Translator.Translate("Extra players"); } }
        public string Penalize_Label { get { return Translator.Translate("Out Of Game"); } }

        private void subscribeEvents()
        {

            // These handlers run on a background thread and reload with the period and time read
            // at the moment the event is handled.
            Subscribe<ClockStepEvent>(onClockStep, ThreadOption.BackgroundThread);
            Subscribe<SelectedPlayersChangedEvent>(x =>
            {
                updatePlayers(CurrentPeriod, CurrentTime);
            }, ThreadOption.BackgroundThread);
            Subscribe<PlayersShiftedEvent>(x =>
            {
                updatePlayers(CurrentPeriod, CurrentTime);
                updatePlayersOnIce(CurrentPeriod, CurrentTime);
            }, ThreadOption.BackgroundThread);

            // No thread option is given here, so Prism's default applies.
            Subscribe<UpdatePlayerEvent>(handleUpdatePlayer);
        }


        #region Event handlers

        /// <summary>
        /// A reload happens only when one of the updated jersey numbers is currently shown in a
        /// goalkeeper or extra slot.
        /// </summary>
        private void handleUpdatePlayer(UpdatePlayerEvent obj)
        {

            lock (this)
            {
                if (GoalKeepers.Any(p => p.Player != null && obj.Players.Contains(p.Player.JerseyNumber)) ||
                    ExtraPlayers.Any(p => p.Value.Player != null && obj.Players.Contains(p.Value.Player.JerseyNumber)))
                {
                    updatePlayers(CurrentPeriod, CurrentTime);
                }
            }
        }

        /// <summary>
        /// A reload happens only when the time before the step is greater than the current time in
        /// period. When TimeBeforeStep is null, nothing happens.
        /// </summary>
        private void onClockStep(ClockStepEvent obj)
        {
            if (_GameTimeService.TimeBeforeStep.HasValue)
            {
                if (_GameTimeService.TimeBeforeStep.Value > _GameTimeService.TimeInPeriod)
                {
                    updatePlayers(CurrentPeriod, CurrentTime);
                }
            }

        }

        #endregion

        /// <summary>
        /// Each shown player's current position is copied from the on-ice list, matched by jersey
        /// number. A shown player who is not on ice gets a null position.
        /// </summary>
        private void updatePlayersOnIce(int period, int? timeinperiod)
        {
            List<ToIPlayer> plrs = null;

                plrs = _PlayerInfoService.GetPlayersOnIce(period, timeinperiod);
        
            lock(ExtraPlayers)
            {
                // ToList takes a snapshot of the occupied slots before their player data is
                // changed.
                foreach (var cPlr in ExtraPlayers.Where(x => x.Value.ToIPlayer != null).ToList())
                {
                    // SingleOrDefault throws if two on-ice entries share the same jersey number.
                    ToIPlayer item = plrs.SingleOrDefault(x => x.Player.JerseyNumber == cPlr.Value.Player.JerseyNumber);
                        cPlr.Value.ToIPlayer.OnIceInfo.CurrentPosition = item?.OnIceInfo.CurrentPosition;
                }
            }
            lock (GoalKeepers)
            {
                foreach (var cPlr in GoalKeepers.Where(x => x.ToIPlayer != null).ToList())
                {
                    ToIPlayer item = plrs.SingleOrDefault(x => x.Player.JerseyNumber == cPlr.Player.JerseyNumber);
                        cPlr.ToIPlayer.OnIceInfo.CurrentPosition = item?.OnIceInfo.CurrentPosition;
                }
            }
            RaisePropertyChanged(() => ExtraPlayers);
            RaisePropertyChanged(() => GoalKeepers);
        }

        public DelegateCommand<SelectedPlayer> ShiftGKCommand { get; set; }
        public DelegateCommand<SelectedPlayer> ShiftExtraCommand { get; set; }
        private void subscribeCommands()
        {
            ShiftGKCommand = new DelegateCommand<SelectedPlayer>(performGKShift);
            ShiftExtraCommand = new DelegateCommand<SelectedPlayer>(performExtraShift);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performExtraShift(SelectedPlayer plrin)
        {
            ShiftPlayer(plrin, null);
        }

        /// <summary>
        /// A confirmation is asked only when some on-ice player has position GK. Otherwise the
        /// shift goes ahead as if Yes had been chosen, while No or Cancel does nothing.
        /// </summary>
        private void performGKShift(SelectedPlayer obj)
        {
            var plrs = _PlayerInfoService.GetPlayersOnIce(CurrentPeriod, CurrentTime);
            YesNoCancelResult result = YesNoCancelResult.Cancel;

            result = plrs.Any(p => p.Player.PositionInGame == Position.GK) ? MessageBoxService.Confirm("Are you sure you want to shift goalie?") : YesNoCancelResult.Yes;


            if (result == YesNoCancelResult.Yes)
                ShiftPlayer(obj, null);
        }

        #region Bindings


        public List<SelectPlayerButtonDTO> GoalKeepers
        {
            get
            {
                return _GoalKeepers;
            }

            set
            {
                _GoalKeepers = value;
                RaisePropertyChanged(() => GoalKeepers);
            }
        }
        public Dictionary<ExtraTagEnum, SelectPlayerButtonDTO> ExtraPlayers
        { get
            {
                return _ExtraPlayers;
            }
            set
            {
                _ExtraPlayers = value;
                RaisePropertyChanged(() => ExtraPlayers);

            } }
        private List<SelectPlayerButtonDTO> _GoalKeepers;
        private Dictionary<ExtraTagEnum, SelectPlayerButtonDTO> _ExtraPlayers;

        #endregion Bindings

        /// <summary>
        /// Returning true lets an existing instance receive the navigation, and OnNavigatedTo then
        /// runs PerformInit again.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
        }


        /// <summary>
        /// Moves the dropped player to the extra line and keeps the player's own position. If the slot is
        /// already occupied, that player takes the dropped player's former line and position, so
        /// the two are swapped.
        /// </summary>
        public void HandleDrop(ToIPlayer dropped, ExtraTagEnum targetpos)
        {
            List<ChangedPlayer> changes = new List<ChangedPlayer>();
            // The indexer throws if targetpos is not a key, and the null-conditional only covers a
            // null slot object.
            var targetPlayer = ExtraPlayers[targetpos]?.ToIPlayer;
            // Dropping a player onto the slot that already holds the same jersey returns without
            // building any change.
            if (targetPlayer != null && dropped.Jersey == targetPlayer.Jersey)
            {
                return;
            }

            // The dropped player moves to the Extra line and keeps the position it plays in.
            var chgDropped = _PlayerSelectorService.CreateChangePlayer(dropped.Player, dropped.Jersey, Line.Extra.ToId(), dropped.Player.PositionInGame.ToId());
            changes.Add(chgDropped);
            if (targetPlayer != null)
            {
                // The displaced player takes the dropped player's former line and position, which
                // completes the swap.
                var chgtarg = _PlayerSelectorService.CreateChangePlayer(targetPlayer.Player, targetPlayer.Jersey, (int)dropped.Player.Line, (int)dropped.Player.PositionInGame);
                changes.Add(chgtarg);
            }
            // The diffs are shown in the confirmation, and nothing is saved unless the answer is
            // Yes.
            var diffs = _PlayerSelectorService.GetDiffs(changes);



            if (this.MessageBoxService.Confirm(diffs, "Accept changes?") == YesNoCancelResult.Yes)
            {
                _PlayerSelectorService.Save(changes);

            }


        }
    }

}
