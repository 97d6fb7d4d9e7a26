/*
 * Drives the player-selection view used while registering shots. It fills fixed grids of player
 * and goalkeeper buttons from the home or guest selector service, marks who is on the ice, and
 * passes the choice to the static Commands.SelectPlayerCommand. Each navigation reads period, game
 * time, action type and option flags from the navigation parameters, resolves the team's services
 * once, rebuilds the buttons, and subscribes to game-time events so the on-ice marks follow the
 * clock. Typed jersey numbers arrive through EnterPlayerCommand, which is registered on arrival
 * and unregistered on leaving. Adding or deleting a player rebuilds the lists using the last
 * stored period and time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.Shots.Constants;
using RENTELIO.Selderex.Gui.Shots.Register;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.Views;
using RENTELIO.Selderex.Gui.Shots.Utility;
using Unity;
using NavigationParameters = RENTELIO.Selderex.Gui.Shots.Constants.NavigationParameters;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels
{
    public class SelectPlayerVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// These are grid sizes. Players beyond these counts (in jersey order) get no button, and
        /// slots beyond the roster hold empty DTOs.
        /// </summary>
        private const int PlayerButtonCnt = 25;
        private const int GKButtonCnt = 5;
        /// <summary>
        /// Number of empty placeholder buttons appended after the real on-ice skaters in
        /// PlayersOnIce.
        /// </summary>
        private const int OnIceButtonCnt = 6;

        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IShotsDialogService _ShotsDialogService;
        /// <summary>
        /// Resolved on the first init call using IsHome at that moment; changing IsHome later does
        /// not switch teams.
        /// </summary>
        private IPlayerSelectorService _SelectorService;
        private IPlayersOnIceService _PlayersOnIceService;
        /// <summary>
        /// Set from the ActionType navigation parameter and passed to GetPlayersOnIce. It keeps its
        /// previous value when the parameter doesn't parse.
        /// </summary>
        private GameEnums.ActionType _ActionType;
        private SubscriptionToken _GameTimeSetEvent;
        public bool IsHome { get; set; }

        public SelectPlayerVM(IUnityContainer c, IEventAggregator ea, IShotsDialogService sds)
        {
            _Container = c;
            _EventAggregator = ea;
            _ShotsDialogService = sds;

            // Pre-filled with empty DTOs so the view has a full grid to bind to before the first
            // navigation loads real players.
            PlayerButtons = new List<SelectPlayerButtonDTO>();
            for (int i = 0; i < PlayerButtonCnt; i++)
            {
                PlayerButtons.Add(new SelectPlayerButtonDTO());
            }

            GKButtons = new List<SelectPlayerButtonDTO>();
            for (int i = 0; i < GKButtonCnt; i++)
            {
                GKButtons.Add(new SelectPlayerButtonDTO());
            }
            
            ENGCommand = new DelegateCommand(performENGCommand);
            AddPlayerCommand = new DelegateCommand(performAddPlayerCommand);
            DeletePlayerCommand = new DelegateCommand<CommonTypes.SelectedPlayer>(performDeletePlayerCommand);
            SelectPlayerCommand = new DelegateCommand(performSelectPlayerByInput);

            SelectedPlayer = null;
        }

        private int? _SelectedPlayer = null;
        private string _ErrorMsg = null; //If set, will be displayed instead of game time

        /// <summary>
        /// Returning false makes Prism remove this view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        #region Commands
        public DelegateCommand ENGCommand
        {
            get;
            private set;
        }
        public DelegateCommand AddPlayerCommand
        {
            get;
            private set;
        }
        public DelegateCommand<CommonTypes.SelectedPlayer> DeletePlayerCommand
        {
            get;
            private set;
        }
        public DelegateCommand SelectPlayerCommand
        {
            get;
            private set;
        }
        #endregion

        #region Labels and tool tips
        public string Header_Label
        {
            get
            {
                if (EnabledPlayers == CommonTypes.EnabledSelectPlayers.OnlyGK)
                {
                    return Translator.Translate("Select Goalkeeper");
                }
                else
                {
                    return Translator.Translate("Select Player");
                }
            }
        }
        public string AddPlayer_Label
        {
            get
            {
                return Translator.Translate("...");
            }
        }
        public string AddPlayer_ToolTip
        {
            get
            {
                return Translator.Translate("Add a player manually");
            }
        }
        public string DeletePlayer_Label
        {
            get
            {
                return Translator.Translate("Delete Player");
            }
        }
        public string ENG_Label
        {
            get
            {
                return Translator.Translate("ENG");
            }
        }
        public string ENG_ToolTip
        {
            get
            {
                return Translator.Translate("Empty Net Goal");
            }
        }

        public string AllPlayersLabel
        {
            get
            {
                return Translator.Translate("All players");
            }
        }
        public string OnIceLabel
        {
            get
            {
                return Translator.Translate("On Ice");
            }
        }
        #endregion

        /// <summary>
        /// Matches the typed number only against buttons that hold a player, so players beyond the
        /// first 25, or present only in GKButtons, are not found. If two shown players share a
        /// jersey number, SingleOrDefault throws.
        /// </summary>
        private void performSelectPlayerByInput()
        {
            if (SelectedPlayer == null)
            {
                return;
            }

            SelectPlayerButtonDTO player = PlayerButtons.Where(x => x.Player != null).SingleOrDefault(x => x.Player.JerseyNumber == SelectedPlayer.Value);
            if (player == null)
            {
                // On failure, SelectedPlayer keeps the typed value.
                ErrorMsg = string.Format("No player with jersey {0} exists", SelectedPlayer.Value);
            }
            else
            {
                // Cleared before executing so the input starts empty for the next entry.
                SelectedPlayer = null;
                Commands.SelectPlayerCommand.Execute(player.Player);
            }
        }

        private void subscribe()
        {
            _GameTimeSetEvent = EventSubscriptionsService.Subscribe<GameTimeSetEvent>(performUpdatePlayersOnIce);
        }

        /// <summary>
        /// Both services are resolved at most once, but the button lists are rebuilt on every call,
        /// whether from navigation, a game-time event, an add or a delete.
        /// </summary>
        private void init(int? period = null, int? gametime = null)
        {
            if (_SelectorService == null) // initialize once
            {
                if (IsHome)
                {
                    _SelectorService = _Container.Resolve<IHomePlayerSelectorService>();
                }
                else
                {
                    _SelectorService = _Container.Resolve<IGuestPlayerSelectorService>();
                }
            }
            if (_PlayersOnIceService == null) // initialize once
            {
                if (IsHome)
                {
                    _PlayersOnIceService = _Container.Resolve<IHomePlayersOnIceService>();
                }
                else
                {
                    _PlayersOnIceService = _Container.Resolve<IGuestPlayersOnIceService>();
                }
            }

            createButtonList(period, gametime);
        }

        /// <summary>
        /// Loads all players and, in a separate query, the goalkeepers, each sorted by jersey
        /// number. Each list fills its own fixed-size set of buttons. Example: with 18 skaters,
        /// slots 19 to 25 get empty buttons; with 30, the five highest jersey numbers get no
        /// button. ENGHighlighted becomes true when no goalkeeper button holds an on-ice player.
        /// </summary>
        private void createButtonList(int? period, int? gametime)
        {
            // load all the players
            var allplayers = _SelectorService.GetAllPlayers(CommonTypes.EnabledSelectPlayers.All, period.Value, gametime).OrderBy(x => x.JerseyNumber).ToList();
            lock (allplayers)
            {
                // load all the players on the ice
                if (_PlayersOnIceService.UsePlayersOnIce && period.HasValue)
                {
                    // On-ice status is matched by player Id, not by object identity. Every loaded
                    // player is overwritten, so anyone missing from the on-ice list is set to
                    // false rather than left unchanged.
                    var plridsonice = _PlayersOnIceService.GetPlayersOnIce(period.Value, gametime, _ActionType).Select(x => x.Id).ToList();
                    allplayers.ForEach(x => x.IsOnIce = plridsonice.Contains(x.Id));
                }

                List<SelectPlayerButtonDTO> players = new List<SelectPlayerButtonDTO>();
                for (int i = 0; i < PlayerButtonCnt; i++)
                {
                    // ElementAtOrDefault returns null past the end of the list, which gives an
                    // empty button for each unused slot.
                    players.Add(new SelectPlayerButtonDTO(allplayers.ElementAtOrDefault(i)));
                }
                // A new list instance is assigned so the setter's reference check sees a change
                // and raises PropertyChanged.
                PlayerButtons = players;
            }

            // load all the goalies
            var goalies = new List<SelectPlayerButtonDTO>();
            var allgoalies = _SelectorService.GetAllPlayers(CommonTypes.EnabledSelectPlayers.OnlyGK, period.Value, gametime).OrderBy(x => x.JerseyNumber).ToList();
            lock (allgoalies)
            {
                for (int i = 0; i < GKButtonCnt; i++)
                {
                    goalies.Add(new SelectPlayerButtonDTO(allgoalies.ElementAtOrDefault(i)));
                }
                GKButtons = goalies;
            }

            // fill on ice with dummys 
            PlayersOnIce = PlayerButtons.Where(x => x.Player != null && x.Player.IsOnIce && !x.Player.IsGK).ToList();
            // Goalkeepers were already excluded above. Example: two skaters on the ice give two
            // real buttons followed by six empty ones, eight in all.
            for (int i = 1; i <= OnIceButtonCnt; i++)
            {
                PlayersOnIce.Add(new SelectPlayerButtonDTO());
            }
            // Raised again because the Add calls above changed the list after its setter had
            // already notified.
            RaisePropertyChanged(() => PlayersOnIce);

            // highlight ENG if no goalkeeper is on ice
            ENGHighlighted = !GKButtons.Any(x => x.Player != null && x.Player.IsOnIce);
        }
        
        /// <summary>
        /// Re-runs init with the event's period and time. The stored Period and TimeInPeriod that
        /// add and delete use are left unchanged.
        /// </summary>
        private void performUpdatePlayersOnIce(GameTimeSetEvent obj)
        {
            init(obj.PeriodNo, obj.TimeInPeriod);
        }

        private void performENGCommand()
        {
            // Sending a null player is how this view reports an empty-net goal to the command's
            // handlers.
            Commands.SelectPlayerCommand.Execute(null);
        }

        private void performAddPlayerCommand()
        {
            // A manually added player defaults to the GK position when only goalkeepers are
            // selectable.
            PlayerEnums.Position defaultpos = EnabledPlayers == CommonTypes.EnabledSelectPlayers.OnlyGK ? PlayerEnums.Position.GK : PlayerEnums.Position.None;
            // The third callback re-runs init with the stored period and time, so the button lists
            // are reloaded from the selector service.
            _ShotsDialogService.ShowDialog<AddPlayerVM>(
                vm => vm.Init(_SelectorService, defaultpos),
                vm => new AddPlayerView(vm),
                () => init(Period, TimeInPeriod));
        }

        /// <summary>
        /// Deletes by jersey number through the selector service. The lambda marked onsuccess then
        /// rebuilds the lists with the stored period and time.
        /// </summary>
        private void performDeletePlayerCommand(CommonTypes.SelectedPlayer plr)
        {
            if (plr == null)
            {
                return;
            }
            Call(
            () => // command
            {
                _SelectorService.DeletePlayer(plr.JerseyNumber);
                return true;
            },
            x => // onsuccess
            {
                init(Period, TimeInPeriod);
            }
            );
        }
        #region Properties

        #region JerseyButtons

        /// <summary>
        /// The the value of the property <see cref="PlayerButtons"/>
        /// </summary>
        private IList<SelectPlayerButtonDTO> _PlayerButtons;
        /// <summary> 
        /// Gets or sets PlayerButtons. 
        /// </summary>
        public IList<SelectPlayerButtonDTO> PlayerButtons
        {
            get
            {
                return _PlayerButtons;
            }
            set
            {
                // This is a reference check, so only a new list instance raises a notification.
                if (_PlayerButtons == value)
                {
                    return;
                }
                _PlayerButtons = value;
                RaisePropertyChanged(() => PlayerButtons);
            }
        }
        #endregion

        #region GKButtons

        /// <summary>
        /// The the value of the property <see cref="GKButtons"/>
        /// </summary>
        private IList<SelectPlayerButtonDTO> _GKButtons;
        /// <summary> 
        /// Gets or sets GKButtons. 
        /// </summary>
        public IList<SelectPlayerButtonDTO> GKButtons
        {
            get
            {
                return _GKButtons;
            }
            set
            {
                if (_GKButtons == value)
                {
                    return;
                }
                _GKButtons = value;
                RaisePropertyChanged(() => GKButtons);
            }
        }
        #endregion

        #region PlayersOnIce

        /// <summary>
        /// The the value of the property <see cref="PlayersOnIce"/>
        /// </summary>
        private List<SelectPlayerButtonDTO> _PlayersOnIce;
        /// <summary> 
        /// Gets or sets PlayersOnIce. 
        /// </summary>
        public List<SelectPlayerButtonDTO> PlayersOnIce
        {
            get
            {
                return _PlayersOnIce;
            }
            set
            {
                // these lines is not a check. It need to be called everytime the value change
                _PlayersOnIce = value;
                RaisePropertyChanged(() => PlayersOnIce);
                // HasPlayersOnIce is derived from this list, so it is raised on every assignment.
                RaisePropertyChanged(() => HasPlayersOnIce);

            }
        }

        public bool HasPlayersOnIce
        {
            get
            {
                // True only if at least one entry holds a real player; the placeholder buttons
                // alone don't count. Example: zero skaters plus six empty buttons gives false.
                return PlayersOnIce != null && PlayersOnIce.Count() > 0 && PlayersOnIce.Any(x => x.Player != null);
            }
        }
        #endregion

        #region EnabledPlayers

        /// <summary>
        /// The the value of the property <see cref="EnabledPlayers"/>
        /// </summary>
        private CommonTypes.EnabledSelectPlayers _EnabledPlayers;
        /// <summary> 
        /// Gets or sets EnabledPlayers. 
        /// </summary>
        public CommonTypes.EnabledSelectPlayers EnabledPlayers
        {
            get
            {
                return _EnabledPlayers;
            }
            set
            {
                if (_EnabledPlayers == value)
                {
                    return;
                }
                _EnabledPlayers = value;
                RaisePropertyChanged(() => EnabledPlayers);
            }
        }

        #endregion

        #region ENGAvailable

        /// <summary>
        /// The the value of the property <see cref="ENGAvailable"/>
        /// </summary>
        private bool _ENGAvailable;
        /// <summary> 
        /// Gets or sets ENGAvailable.
        /// </summary>
        public bool ENGAvailable
        {
            get
            {
                return _ENGAvailable;
            }
            set
            {
                if (_ENGAvailable == value)
                {
                    return;
                }
                _ENGAvailable = value;
                RaisePropertyChanged(() => ENGAvailable);
            }
        }

        #endregion

        #region ENGHighlighted

        /// <summary>
        /// The the value of the property <see cref="ENGHighlighted"/>
        /// </summary>
        private bool _ENGHighlighted;
        /// <summary> 
        /// Gets or sets ENGHighlighted.
        /// </summary>
        public bool ENGHighlighted
        {
            get
            {
                return _ENGHighlighted;
            }
            set
            {
                if (_ENGHighlighted == value)
                {
                    return;
                }
                _ENGHighlighted = value;
                RaisePropertyChanged(() => ENGHighlighted);
            }
        }

        #endregion

        #region ShowPlayerInputBox

        /// <summary>
        /// The the value of the property <see cref="ShowPlayerInputBox"/>
        /// </summary>
        private bool _ShowPlayerInputBox = false;
        /// <summary> 
        /// Gets or sets ShowPlayerInputBox.
        /// </summary>
        public bool ShowPlayerInputBox
        {
            get
            {
                return _ShowPlayerInputBox;
            }
            set
            {
                if (_ShowPlayerInputBox == value)
                {
                    return;
                }
                _ShowPlayerInputBox = value;
                RaisePropertyChanged(() => ShowPlayerInputBox);
            }
        }
        #endregion

        #region SelectedPlayer
        /// <summary>
        /// Last period and game time taken from navigation, reused by the add and delete callbacks.
        /// Game-time events do not update them.
        /// </summary>
        private int? TimeInPeriod = 0;
        private int Period = 0;
        /// <summary>
        /// Gets or sets SelectedPlayer. 
        /// </summary>
        public int? SelectedPlayer
        {
            get
            {
                return _SelectedPlayer;
            }
            set
            {
                if (_SelectedPlayer == value)
                {
                    return;
                }
                _SelectedPlayer = value;
                RaisePropertyChanged(() => SelectedPlayer);

            }
        }
        #endregion

        #region ErrorMsg
        public string ErrorMsg
        {
            get
            {
                return _ErrorMsg;
            }
            set
            {
                if (_ErrorMsg == value)
                {
                    return;
                }
                _ErrorMsg = value;
                RaisePropertyChanged(() => ErrorMsg);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Clears any typed number and reuses this instance for every navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            SelectedPlayer = null;
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaches the typed-number command so EnterPlayerCommand stops reaching this view
            // model after it leaves.
            Register.Commands.EnterPlayerCommand.UnregisterCommand(SelectPlayerCommand);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Runs on every arrival, and the new token replaces the previous one in
            // _GameTimeSetEvent.
            subscribe();

            string ENGEnabled = navigationContext.Parameters[NavigationParameters.ENGEnabled] as string;
            string GameTimeStr = navigationContext.Parameters[NavigationParameters.GameTime] as string;
            string PeriodNumberStr = navigationContext.Parameters[NavigationParameters.PeriodNumber] as string;
            string ActionTypeStr = navigationContext.Parameters[NavigationParameters.ActionType] as string;
            string PlayerInput = navigationContext.Parameters[NavigationParameters.PlayerInput] as string;

            int gametime = 0;
            int period = 0;
            bool _ENGEnabled = false;

            // A missing or unparsable period leaves 0, which init then receives as null.
            int.TryParse(PeriodNumberStr, out period);

            if (Enum.TryParse(ActionTypeStr, out GameEnums.ActionType at))
            {
                _ActionType = at;
            }

            // Without a parsable game time, init gets no time, but TimeInPeriod is still stored as
            // 0 below.
            if (int.TryParse(GameTimeStr, out gametime))
            {
                init(period == 0 ? null : (int?)period, gametime);
            }
            else
            {
                init(period == 0 ? null : (int?)period);
            }
            // Stored after init because the first build uses the parsed values directly. Later add
            // and delete callbacks read these fields.
            Period = period;
            TimeInPeriod = gametime;

            // A missing or invalid ENGEnabled turns the ENG button off.
            if (!Boolean.TryParse(ENGEnabled, out _ENGEnabled))
            {
                _ENGEnabled = false;
            }

            ErrorMsg = null;
            // Any parsable PlayerInput, false included, sets the input box visibility and
            // registers SelectPlayerCommand with EnterPlayerCommand. When it doesn't parse, no
            // registration happens and the box is hidden.
            if (Boolean.TryParse(PlayerInput, out bool _ShowPlayerInput))
            {
                ShowPlayerInputBox = _ShowPlayerInput;
                SelectedPlayer = null;
                // Raised explicitly because the setter skips notification when the value is
                // already null, so the bound input still refreshes.
                RaisePropertyChanged(() => SelectedPlayer);
                Register.Commands.EnterPlayerCommand.RegisterCommandIfNotRegistered(SelectPlayerCommand);
            }
            else
            {
                SelectedPlayer = null;
                ShowPlayerInputBox = false;
            }

            ENGAvailable = _ENGEnabled;

            string EnabledPlayersStr = navigationContext.Parameters[NavigationParameters.EnabledPlayers] as string;
            CommonTypes.EnabledSelectPlayers EnabledPlayersN = CommonTypes.EnabledSelectPlayers.All;
            // When parsing fails, TryParse sets the out value to its default, All.
            Enum.TryParse(EnabledPlayersStr, out EnabledPlayersN);
            EnabledPlayers = EnabledPlayersN;

            // Header_Label depends on EnabledPlayers but is not raised by its setter, so it is
            // refreshed here once EnabledPlayers is final.
            RaisePropertyChanged(() => Header_Label);
        }
    }
}
