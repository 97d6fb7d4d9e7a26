/*
 * View model that lists every player of the client's team as buttons, sorted by jersey number.
 * OnNavigatedTo resolves the home or guest player selector from the container and builds the list.
 * It then subscribes so that shifts, players out of the game and game information changes rebuild
 * the list, and it creates the shift command. With KeepAlive false, the region drops the view when
 * it is left.
 */
using System.Linq;
using Prism.Commands;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Gui.ToI.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    /// <summary>
    /// View model for one team's players in jersey order; a click shifts the player in or out.
    /// Like the by-position view it is rebuilt on each navigation.
    /// </summary>
    public class ByNumbersVM : ToIVMBase, IRegionMemberLifetime
    {
        private readonly IUnityContainer _Container;
        private IPlayerSelectorService _PlayerSelectorService;

        public ByNumbersVM(IUnityContainer c)
        {
            _Container = c;
        }

        public override bool KeepAlive => false;

        public DelegateCommand<SelectedPlayer> PerformShiftCommand { get; set; }

        private LineUpCollection _Players;
        public LineUpCollection Players
        {
            get { return _Players; }
            set { _Players = value; RaisePropertyChanged(() => Players); }
        }

        private void updatePlayers()
        {
            var list = new LineUpCollection();
            // Sorting happens before the players are translated into ToI players; the buttons are
            // added in the order that translation returns.
            var players = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.All, CurrentPeriod, CurrentTime).OrderBy(x => x.JerseyNumber).ToList();
            PlayerInfoService.TranslateToToIPlayers(players, CurrentPeriod, CurrentTime).ForEach(x => list.Add(new SelectPlayerButtonDTO(x)));
            // A new collection is assigned instead of clearing the old one, so the setter's
            // notification swaps the whole list in the view.
            Players = list;
        }

        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (TimeOnIceService.IsHomeClient)
            {
                // The selector is resolved on each navigation, so updatePlayers must not run
                // before it, or _PlayerSelectorService is still null.
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
            }
            else
            {
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
            }
            updatePlayers();
            Subscribe<PlayersShiftedEvent>(x => updatePlayers());
            Subscribe<PlayerOutOfGameEvent>(x => updatePlayers());
            Subscribe<GameInformationChangedEvent>(x => updatePlayers());
            // The command is created only here, after the selector is set; before the first
            // navigation PerformShiftCommand is null.
            PerformShiftCommand = new DelegateCommand<SelectedPlayer>(x => ShiftPlayer(x, null, true));
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }
    }
}
