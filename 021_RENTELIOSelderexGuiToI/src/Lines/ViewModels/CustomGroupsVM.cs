/*
 * Lists the team's custom groups of players and lets the user add, edit or delete them, and shift
 * a single member or a whole group. On navigation it picks the home or guest player info service,
 * creates the commands, subscribes to events and loads the groups. The service must be resolved
 * first, because loading refreshes each group's players through it. Group changes reload the whole
 * list, while shifts and player updates only refresh the player data inside the existing groups
 * before notifying the view.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Utility;
using RENTELIO.Types.Common;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    /// <summary>
    /// Wraps one group for binding; the view reads the group's members by position through the
    /// indexer.
    /// </summary>
    public class CustomGroupDTO : NotificationObject
    {
        private CustomGroup _Group;

        public CustomGroup Group
        {
            get
            {
                return _Group;
            }

            set
            {
                _Group = value;
                RaisePropertyChanged(() => Group);
            }
        }

        public SelectPlayerButtonDTO this[RENTELIO.Base.Enums.PlayerEnums.Position pos]
        {
            get
            {
                // Builds a new button DTO on every read from the group's member at that position,
                // so nothing is cached between reads.
                return new SelectPlayerButtonDTO(Group.Players[pos]);
            }
        }

        public CustomGroupDTO(CustomGroup group)
        {
            Group = group;
        }
    }

    public class CustomGroupsVM : Base.ToIVMBase
    {
        private readonly IUnityContainer _Container;
        private IPlayerInfoService _PlayerInfoService;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly ToIDialogService _DialogService;
        private readonly IGroupService _GroupService;
        private readonly IEventAggregator _EventAggregator;
        private readonly IEventService _EventService;
        private readonly IShiftService _ShiftService;
        private readonly IGameTimeService _GameTimeService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IRegionManager _RegionManager;

        /// <summary>
        /// Every service except the player info service is resolved here; that one depends on
        /// IsHomeClient and is chosen in PerformInit.
        /// </summary>
        public CustomGroupsVM(IUnityContainer c, ToIDialogService toids)
        {
            _Container = c;
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _DialogService = toids;
            _GroupService = _Container.Resolve<IGroupService>();
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _EventService = _Container.Resolve<IEventService>();
            _ShiftService = _Container.Resolve<IShiftService>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _RegionManager = _Container.Resolve<IRegionManager>();
        }

        private void PerformInit()
        {
            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
            }

            SubscribeCommands();
            subscribeEvents();

            getGroups();
        }

        /// <summary>
        /// Rebuilds the DTO list from the group service, then refreshes the members for the current
        /// period only, leaving the time in period null.
        /// </summary>
        private void getGroups()
        {
            CustomGroups = _GroupService.GetGroups().Select(x => new CustomGroupDTO(x)).ToList();
            updatePoIInfo(GetTime(true));
        }

        #region translatable strings for controls
        public string Groups_Label => Translator.Translate("Group");
        public string AddButton_ToolTip => Translator.Translate("Add group");
        #endregion

        #region commands

        public DelegateCommand AddCommand { get; set; }
        public DelegateCommand<CustomGroup> DeleteCommand { get; set; }
        public DelegateCommand<CustomGroup> EditCommand { get; set; }
        public DelegateCommand<GroupPlayer> ShiftPlayerCommand { get; set; }
        public DelegateCommand<int?> ShiftByLineCommand { get; set; }

        private void SubscribeCommands()
        {
            AddCommand = new DelegateCommand(performAddGroup);
            DeleteCommand = new DelegateCommand<CustomGroup>(performDeleteGroup);
            ShiftByLineCommand = new DelegateCommand<int?>(performShiftByLine);
            EditCommand = new DelegateCommand<CustomGroup>(performEdit);
            ShiftPlayerCommand = new DelegateCommand<GroupPlayer>(performShiftPlayer);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performShiftPlayer(GroupPlayer plrin)
        {
            // A null member, or one with no position, is ignored, because the shift needs the
            // position value. The jersey lookup uses Single, which requires exactly one player
            // with that number.
            if (plrin == null)
            {
                return;
            }
            if (!plrin.Position.HasValue)
            {
                return;
            }

            // A member added by hand has only his jersey in the group (see ShiftPlayers).
            ShiftPlayer(plrin.Player ?? PlayerSelectorService.GetAllPlayers().Single(x => x.JerseyNumber == plrin.Jersey), plrin.Position.Value, () => { }, true);
        }

        private void performEdit(CustomGroup g)
        {
            _DialogService.ShowEditGroup(g.Id, _TimeOnIceService.IsHomeClient);
        }

        /// <summary>
        /// obj is a group Id. Only members not marked out of game are collected, and that list is
        /// shifted together through ShiftPlayers with a null second argument.
        /// </summary>
        private void performShiftByLine(int? obj)
        {
            Call(() => CustomGroups.SingleOrDefault(x => x.Group.Id == obj.Value).Group.Players.Where(x => !x.IsOutOfGame).ToList(),
            res =>
            {
                this.ShiftPlayers(res, null);
            }
            );
        }

        private void performDeleteGroup(CustomGroup g)
        {
            // The list here is rebuilt only when GroupsChangedEvent arrives, not directly after
            // the delete.
            Call(() => _GroupService.Delete(g));
        }

        private void performAddGroup()
        {
            // Opens the same editor as performEdit, but with a null id in place of a group's Id.
            _DialogService.ShowEditGroup(null,_TimeOnIceService.IsHomeClient);
        }

        #endregion

        #region events
        private void subscribeEvents()
        {
            Subscribe<RENTELIO.Selderex.Client.ToI.Events.GroupsChangedEvent>(x => getGroups());
            // A shift refreshes with both the period and the time in period, whereas a reload
            // after a group change passes the period alone.
            Subscribe<RENTELIO.Selderex.Client.ToI.Events.PlayersShiftedEvent>(x => updatePoIInfo(GetTime(true), GetTime(false)));
            Subscribe<UpdatePlayerEvent>(x => handleUpdatePlayer(x));
        }

        /// <summary>
        /// Uses the base class's CurrentPeriod and CurrentTime rather than GetTime, so the
        /// intermission fallback does not apply here.
        /// </summary>
        private void handleUpdatePlayer(UpdatePlayerEvent obj)
        {
            updatePoIInfo(CurrentPeriod, CurrentTime);
        }
        #endregion

        #region binding

        private List<CustomGroupDTO> _CustomGroups;

        public List<CustomGroupDTO> CustomGroups
        {
            get { return _CustomGroups; }
            set { _CustomGroups = value; RaisePropertyChanged(() => CustomGroups); }
        }

        private CustomGroupDTO _SelectedGroup;

        public CustomGroupDTO SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; RaisePropertyChanged(() => SelectedGroup); }
        }
        #endregion

        /// <summary>
        /// Locks the list while it replaces each group's Players with the service's refreshed copy
        /// for the given period and time. It then raises CustomGroups so the bindings reread the
        /// members.
        /// </summary>
        private void updatePoIInfo(int period, int? timeinperiod = null)
        {
            lock (CustomGroups)
            {
                foreach (var g in CustomGroups)
                {
                    g.Group.Players = _PlayerInfoService.UpdateToIPlayer(g.Group.Players,period,timeinperiod).ToList();
                }
            }

            RaisePropertyChanged(() => CustomGroups);
        }

        /// <summary>
        /// When period is true, returns the game clock's period, falling back to the intermission
        /// service's period number when the clock reports 0. For example, clock 0 with intermission
        /// period 2 gives 2. Otherwise it returns the time in period, and a 0 there stays 0.
        /// </summary>
        private int GetTime(bool period)
        {
            int tmp = 0;
            if (period)
            {
                tmp = _GameTimeService.CurrentPeriod;
            }
            else
            {
                tmp = _GameTimeService.TimeInPeriod;
            }

            if (tmp == 0 && period)
            {
                tmp = _IntermissionService.CurrentPeriod.Number;
            }

            return tmp;
        }

        #region Navigation
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Every navigation reruns the whole init: the service choice, the commands, the
        /// subscriptions and the group load.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
        }
        #endregion
    }
}
