/*
 * Hosts the team lineup screen, which fills four line regions and a goalkeeper/extra region on
 * arrival and clears them on departure. Home or guest player services are chosen on each
 * navigation, before the commands are built. The player who is chosen shifts to a position and is
 * removed from PreparedPlayers through commands bound to the view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Lines.Views;
using Unity;
using Constants = RENTELIO.Selderex.Gui.ToI.Constants;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    /// <summary>
    /// Also implements IRegionMemberLifetime, through which Prism learns whether to keep this view
    /// after navigating away.
    /// </summary>
    public class TeamLinesVM : ToIVMBase, IRegionMemberLifetime
    {
        #region Constructors

        /// <summary>
        /// Only services shared by both sides are resolved here; home or guest services wait for
        /// performInit.
        /// </summary>
        public TeamLinesVM(IUnityContainer c)
        {
            _RegionManager = c.Resolve<IRegionManager>();
            _TimeOnIceService = c.Resolve<ITimeOnIceService>();
            _Container = c;
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _ShiftService = c.Resolve<IShiftService>();
        }

        /// <summary>
        /// Picks the home or guest implementations from IsHomeClient, then builds the commands. The
        /// commands need these services to exist first.
        /// </summary>
        private void performInit()
        {
            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
            }
            subscribeCommands();
            subscribeEvents();
        }

        #endregion Constructors

        /// <summary>
        /// False lets Prism remove this view from its region once navigation leaves it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #region Properties

        private readonly IRegionManager _RegionManager;

        private readonly ITimeOnIceService _TimeOnIceService;

        private readonly IUnityContainer _Container;

        private readonly IEventAggregator _EventAggregator;

        private readonly IGameTimeService _GameTimeService;

        private readonly IShiftService _ShiftService;

        private IPlayerSelectorService _PlayerSelectorService;

        private IPlayerInfoService _PlayerInfoService;

        private Shift _CurrentEvent;

        #endregion Properties

        public string LineUps_Label => Translator.Translate("Lineups");

        public string Shift_Label => Translator.Translate("Shift");

        public string Prepared_Label => Translator.Translate("Wating...");

        public string Cancel_Label=> Translator.Translate("Cancel");

        public string Position_Label=> Translator.Translate("Position");
        public DelegateCommand<Client.Common.CommonTypes.SelectedPlayer> RemovePlayerCommand
        {
            get;
            set;
        }

        public DelegateCommand<Position?> PerformShiftCommand
        {
            get;
            set;
        }

        private void subscribeCommands()
        {
            // The command passes only the jersey number, so removal is matched by jersey.
            RemovePlayerCommand =
                new DelegateCommand<Client.Common.CommonTypes.SelectedPlayer>((x) => performRemovePlayer(x.JerseyNumber));
            PerformShiftCommand = new DelegateCommand<Position?>(performSimpleShift);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performSimpleShift(Position? pos)
        {
                // With no position given, the player shifts to their own in-game position. The
                // removal is passed to ShiftPlayer as a callback.
                ShiftPlayer(SelectedPlayer, pos ?? SelectedPlayer.PositionInGame, ()=>performRemovePlayer(SelectedPlayer.JerseyNumber));
        }

        private void performRemovePlayer(int player)
        {
            // SingleOrDefault throws if two prepared players share a jersey. With none, p is null,
            // and Remove(null) returns false without changing the list.
            var p = PreparedPlayers.SingleOrDefault(x => x.JerseyNumber == player);

            PreparedPlayers.Remove(p);
            // Clears the selection after every removal, even when nothing was removed.
            SelectedPlayer = null;
        }
        private void subscribeEvents()
        {
        }

        private SelectedPlayer _SelectedPlayer;

        public SelectedPlayer SelectedPlayer
        {
            get => _SelectedPlayer;
            set
            {
                _SelectedPlayer = value;
                RaisePropertyChanged(() => SelectedPlayer);
            }
        }
        private ObservableCollection<SelectedPlayer> _PreparedPlayers;

        public ObservableCollection<SelectedPlayer> PreparedPlayers
        {
            get => _PreparedPlayers;
            set
            {
                _PreparedPlayers = value; 
                RaisePropertyChanged(() => PreparedPlayers);
            }
        }

        /// <summary>
        /// True makes Prism reuse this instance for every request of this view.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Each lineup sub-region is reset to "EmptyView", so no line view stays behind once the
        /// screen is left.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineOne, "EmptyView");
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineTwo, "EmptyView");
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineThree, "EmptyView");
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineFour, "EmptyView");
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.GKExtraPlayers, "EmptyView");
        }

        /// <summary>
        /// performInit runs on every arrival, so the services are chosen again and the commands are
        /// rebuilt each time.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            performInit();
            // This is Prism's NavigationParameters; the constants class is reached only through
            // the Constants alias.
            var parameters = new NavigationParameters();
            parameters.Add(Constants.NavigationParameters.LineNumber, "1");

            // Prism turns the parameters into a query string, so the URI is ViewNameLineOne
            // followed by "?NavigationParameterLineNumber=1".
            var uri = new Uri(LineView.ViewNameLineOne + parameters, UriKind.Relative);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineOne, uri);

            parameters = new NavigationParameters();
            parameters.Add(Constants.NavigationParameters.LineNumber, "2");

            uri = new Uri(LineView.ViewNameLineTwo + parameters, UriKind.Relative);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineTwo, uri);

            parameters = new NavigationParameters();
            parameters.Add(Constants.NavigationParameters.LineNumber, "3");

            uri = new Uri(LineView.ViewNameLineThree + parameters, UriKind.Relative);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineThree, uri);

            parameters = new NavigationParameters();
            parameters.Add(Constants.NavigationParameters.LineNumber, "4");

            uri = new Uri(LineView.ViewNameLineFour + parameters, UriKind.Relative);
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.TeamLineFour, uri);

            // The extra players region is reached by the full type name of GKExtraView and gets no
            // parameters.
            _RegionManager.RequestNavigate(Constants.RegionNamesTeamLineUp.GKExtraPlayers, typeof(GKExtraView).FullName);
        }
    }
}
