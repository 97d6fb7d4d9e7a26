/*
 * Builds the buttons for selecting a player of one team. There is a fixed grid of 25 roster slots
 * sorted by jersey number and a row of 6 on-ice skater slots. SetTeam must run first: it stores
 * the period and time and resolves the home or guest services from the Unity container. The
 * buttons are rebuilt after a player is added or deleted, when the face-off time changes, and when
 * a face-off client's event files change. Clicking a button publishes a SelectedPlayerEvent
 * carrying the team and the player.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.FaceOff.Events;
using RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.Views;
using RENTELIO.Selderex.Gui.FaceOff.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Types.Infrastructure;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.ViewModels
{
    using RENTELIO.Selderex.Client.Common.Contracts;
    using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
    using RENTELIO.Selderex.Gui.Common;

    /// <summary>
    /// One grid slot. A null Player marks an empty slot, which is hidden through IsVisible. The
    /// Player setter raises IsVisible as well, because its value derives from Player.
    /// </summary>
    public class SelectPlayerButton : RENTELIO.Selderex.Client.Infrastructure.Base.NotificationObject
    {
        private SelectedPlayer _Player;

        public SelectedPlayer Player
        {
            get { return this._Player; }
            set
            {
                if (this._Player != value)
                {
                    this._Player = value;
                    this.RaisePropertyChanged(() => this.Player);
                    this.RaisePropertyChanged(() => this.IsVisible);
                }
            }
        }

        /// <summary>
        /// Gives an empty string for an empty slot. Otherwise it gives two lines: the full display
        /// name, then the in-game position.
        /// </summary>
        public string ToolTip
        {
            get
            {
                StringBuilder bulder = new StringBuilder();
                if (this.Player != null)
                {
                    bulder.AppendFormat("{0}", this.Player.DisplayNameFull);
                    bulder.AppendLine();
                    bulder.AppendFormat("Position: {0}", this.Player.PositionInGame);
                }
                return bulder.ToString();
            }
        }


        public bool IsVisible
        {
            get
            {
                return this.Player != null;
            }
        }

        public SelectPlayerButton(SelectedPlayer p)
        {
            this.Player = p;
        }
    }


    public class SelectPlayerVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        public DelegateCommand<SelectedPlayer> SelectPlayer { get; set; }
        public DelegateCommand AddPlayer { get; set; }
        public DelegateCommand<SelectedPlayer> DeletePlayerCommand { get; set; }

        private IUnityContainer _Container;
        IEventAggregator _EventAggregator;

        IPlayerSelectorService _SelectorService;


        public string DeletePlayer_Label
        {
            get
            {
                return this.Translator.Translate("Delete Player");
            }
        }

        public string AllPlayersLabel
        {
            get
            {
                return this.Translator.Translate("All players");
            }
        }

        public string OnIceLabel
        {
            get
            {
                return this.Translator.Translate("On Ice");
            }
        }
        private ITeamService _TeamService;
        private IFaceOffDialogService _DialogService;
        IPlayersOnIceService _PlayersOnIceService;

        /// <summary>
        /// False tells Prism to drop this view from its region once it is navigated away from, so
        /// each visit starts with a new instance.
        /// </summary>
        public override bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The team-specific selector and on-ice services are not set here. They stay unset until
        /// SetTeam resolves them.
        /// </summary>
        public SelectPlayerVM(IUnityContainer c, IEventAggregator agg, ITeamService t, IIntermissionService iis, IFaceOffDialogService iofs) : base()
        {
            this._Container = c;
            this._EventAggregator = agg;
            this._TeamService = t;
            this._DialogService = iofs;
            this.SelectPlayer = new DelegateCommand<SelectedPlayer>(this.FireSelectPlayerEvent);
            this.AddPlayer = new DelegateCommand(this.performAddPlayer);
            this.DeletePlayerCommand = new DelegateCommand<SelectedPlayer>(this.performDeletePlayerCommand);
        }

        private SubscriptionToken faceOffTimeChangedToken;
        private SubscriptionToken infoClientEventFilesChanged;

        private void onFilesChanged(InfoClientEventFilesChanged obj)
        {
            this.Call(() => {
                // The filter is false unless the change came from a face-off client.
                if (obj.ClientType != ClientEnums.Type.FaceOff)
                {
                    return false;
                }
                return true;
            }, (res) =>
            {
                // After the button lists are rebuilt, bind raises change notifications for both
                // lists.
                this.GenerateButtons();
                this.bind();
            });
        }

        /// <summary>
        /// Raises both list properties without replacing them, so the bindings refresh even when
        /// the list references are unchanged, as on navigation.
        /// </summary>
        private void bind()
        {
            this.RaisePropertyChanged(() => this.PlayerButtons);
            this.RaisePropertyChanged(() => this.PlayersOnIceButtons);
        }

        int _TimeInPeriod;
        int _PeriodNo;

        /// <summary>
        /// Period and time are stored before init because GenerateButtons passes them straight to
        /// the services.
        /// </summary>
        public void SetTeam(bool IsHome, int periodno, int timeInPeriod)
        {
            this._TimeInPeriod = timeInPeriod;
            this._PeriodNo = periodno;
            init(IsHome);
        }

        private void init(bool IsHome)
        {
            
            // The home flag alone chooses between the home and guest pair of services. Both
            // services in a pair always come from the same side.
            if (IsHome)
            {
                this._SelectorService = this._Container.Resolve<IHomePlayerSelectorService>();
                this._PlayersOnIceService = this._Container.Resolve<IHomePlayersOnIceService>();

            } else
            {
                this._SelectorService = this._Container.Resolve<IGuestPlayerSelectorService>();
                this._PlayersOnIceService = this._Container.Resolve<IGuestPlayersOnIceService>();
            }
            this.GenerateButtons();
        }

        /// <summary>
        /// The grids always hold exactly this many buttons. With 18 players, 7 roster slots get
        /// null players and stay hidden. With 30 players, only the 25 lowest jersey numbers get a
        /// button.
        /// </summary>
        private const int PlayerButtonCnt = 25;
        private const int OnIceButtonCnt = 6;

        private void GenerateButtons()
        {
            List<SelectPlayerButton> PlayerButtons = new List<SelectPlayerButton>();

            List<SelectedPlayer> all = this._SelectorService.GetAllPlayers(this._PeriodNo, this._TimeInPeriod).OrderBy(x => x.JerseyNumber).ToList();

            // When on-ice tracking is off, each player's IsOnIce is left as the selector service
            // returned it.
            if (this._PlayersOnIceService.UsePlayersOnIce)
            {
                List<int> oniceids = this._PlayersOnIceService.GetPlayersOnIce(this._PeriodNo, this._TimeInPeriod, GameEnums.EventTypeFO.FaceOff).Select(x => x.Id).ToList();

                // A player counts as on ice when its Id is among the Ids the on-ice service
                // returns for this period, time and face-off event type.
                all.ForEach(x => x.IsOnIce = oniceids.Contains(x.Id));
            }

            for (int i = 0; i < PlayerButtonCnt; i++)
            {
                PlayerButtons.Add(new SelectPlayerButton(all.ElementAtOrDefault(i)));
            }
            this.PlayerButtons = PlayerButtons;


            // Goalkeepers are left out of the on-ice row. For example, 5 skaters and a goalkeeper
            // on ice give 5 visible buttons and 1 hidden one.
            List<SelectedPlayer> onIce = all.Where(x => x.IsOnIce && !x.IsGK).ToList();

            List<SelectPlayerButton> OnIceButtons = new List<SelectPlayerButton>();
            this.PlayersOnIceButtons = new List<SelectPlayerButton>();
            for (int i = 0; i < OnIceButtonCnt; i++)
            {
                OnIceButtons.Add(new SelectPlayerButton(onIce.ElementAtOrDefault(i)));
            }
            this.PlayersOnIceButtons = OnIceButtons;
        }



        /// <summary>
        /// A null player, as from an empty slot, is ignored. Deletion is keyed by jersey number,
        /// not by Id.
        /// </summary>
        private void performDeletePlayerCommand(SelectedPlayer plr)
        {
            if (plr == null)
            {
                return;
            }
            this.Call(() =>
            {
                this._SelectorService.DeletePlayer(plr.JerseyNumber);
                return true;
            }, (x) =>
            {
                this.GenerateButtons();
            });
        }

        private void performAddPlayer()
        {

            // The grid is rebuilt in the close callback. OnlyPlayers limits the dialog to skater
            // positions.
            _DialogService.ShowDialog<AddPlayerVM>(
              vm => vm.InitView(this._SelectorService, EnabledSelectPlayers.OnlyPlayers),
                vm => new AddPlayerView(vm), () =>
                {
                    this.GenerateButtons();
                }
              );

        }



        private IList<SelectPlayerButton> _PlayerButtons;

        public IList<SelectPlayerButton> PlayerButtons
        {
            get { return this._PlayerButtons; }
            set
            {
                if (this._PlayerButtons != value)
                {
                    this._PlayerButtons = value;
                    this.RaisePropertyChanged(() => this.PlayerButtons);
                }
            }
        }

        private IList<SelectPlayerButton> _PlayersOnIceButtons;
        /// <summary>
        /// Unlike PlayerButtons, this setter raises a change notification on every assignment, even
        /// when the same list is assigned again.
        /// </summary>
        public IList<SelectPlayerButton> PlayersOnIceButtons
        {
            get
            {
                return this._PlayersOnIceButtons;
            }
            set
            {
                this._PlayersOnIceButtons = value;
                this.RaisePropertyChanged(() => this.PlayersOnIceButtons);
            }
        }
        public bool UsePlayersOnIce
        {
            get
            {
                // A null list makes the comparison false. GenerateButtons always fills 6 slots, so
                // after it has run this equals the service flag.
                return this._PlayersOnIceService.UsePlayersOnIce && this.PlayersOnIceButtons?.Count > 0;
            }
        }

        /// <summary>
        /// Repeated events for the stored period and time are ignored, so the grid is rebuilt only
        /// when the time actually moves.
        /// </summary>
        private void handleEvent(FaceOffTimeChangedEvent timeEv)
        {
            if (this._TimeInPeriod == timeEv.TimeInPeriod && this._PeriodNo == timeEv.PeriodNo)
            {
                return;
            }
            this._TimeInPeriod = timeEv.TimeInPeriod;
            this._PeriodNo = timeEv.PeriodNo;
            this.GenerateButtons();
        }

        private void FireSelectPlayerEvent(SelectedPlayer x)
        {
            // The team comes from the selector service that SetTeam resolved, so home and guest
            // instances publish their own team.
            SelectedPlayerEvent ev = this._EventAggregator.GetEvent<SelectedPlayerEvent>();
            ev.Publish(new SelectedPlayerEvent()
            {
                Team = this._SelectorService.Team,
                Player = x
            });
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The time-change handler is subscribed with default options, while the file-change
            // handler is delivered on the UI thread.
            this.faceOffTimeChangedToken = this.EventSubscriptionsService.Subscribe<FaceOffTimeChangedEvent>(this.handleEvent);
            this.infoClientEventFilesChanged = this.EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(this.onFilesChanged, ThreadOption.UIThread);
            this.bind();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removal goes through the event aggregator by handler delegate rather than through
            // the two stored subscription tokens.
            this._EventAggregator.GetEvent<InfoClientEventFilesChanged>().Unsubscribe(this.onFilesChanged);
            this._EventAggregator.GetEvent<FaceOffTimeChangedEvent>().Unsubscribe(this.handleEvent);
        }
    }
}
