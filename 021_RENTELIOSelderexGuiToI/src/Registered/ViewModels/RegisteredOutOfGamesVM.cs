using System;
using System.Collections.Generic;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Selderex.Gui.ToI.Register.Views;
using Unity;
using NavigationParameters = RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters;

namespace RENTELIO.Selderex.Gui.ToI.Registered.ViewModels
{
    /// <summary>
    /// The players out of the game (penalty, game misconduct, injury) that have not ended yet. A
    /// player dropped on the list is registered out of the game; ending one (double click, or the
    /// keyboard panel shifting an out-of-game player back in) registers its end.
    /// </summary>
    public class RegisteredOutOfGamesVM : ToIVMBase
    {
        private readonly IOutOfGameService _OutOfGameService;

        public RegisteredOutOfGamesVM(IUnityContainer c)
        {
            _OutOfGameService = c.Resolve<IOutOfGameService>();
            performEndOutOfGameCommand = new DelegateCommand<OutOfGameDisplay>(performEndOutOfGame);
        }

        /// <summary>
        /// Null ends the selected row.
        /// </summary>
        public DelegateCommand<OutOfGameDisplay> performEndOutOfGameCommand { get; private set; }

        private List<OutOfGameDisplay> _OutOfGames;
        public List<OutOfGameDisplay> OutOfGames
        {
            get { return _OutOfGames; }
            set { _OutOfGames = value; RaisePropertyChanged(() => OutOfGames); }
        }

        private OutOfGameDisplay _SelectedOutOfGame;
        public OutOfGameDisplay SelectedOutOfGame
        {
            get { return _SelectedOutOfGame; }
            set { _SelectedOutOfGame = value; RaisePropertyChanged(() => SelectedOutOfGame); }
        }

        /// <summary>
        /// Opens the out-of-game registration for the dropped player in the popup.
        /// </summary>
        public void HandleDrop(ToIPlayer plr)
        {
            if (plr == null || !plr.Jersey.HasValue)
            {
                return;
            }
            var p = new Prism.Regions.NavigationParameters();
            p.Add(NavigationParameters.PlayerJersey, plr.Jersey.Value.ToString());
            NavigatePopup(p, typeof(RegisterOutOfGameView).FullName, null);
        }

        private void performEndOutOfGame(OutOfGameDisplay display)
        {
            display = display ?? SelectedOutOfGame;
            if (display == null)
            {
                return;
            }
            // The end is a new event for the jersey and type, at the current period and time, so
            // the start stays in the file. It is saved at once: the keyboard panel shifts the
            // player in right after this command.
            try
            {
                var end = _OutOfGameService.ConstructOutOfGame(display.Jersey);
                end.OutOfGameType = display.OutOfGameType;
                end.IsEnded = true;
                _OutOfGameService.Save(end);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void bind()
        {
            Call(() => _OutOfGameService.GetAllOutOfGames(CurrentPeriod, CurrentTime), res => OutOfGames = res);
        }

        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            Commands.PlayerBackInGameCommand.UnregisterCommand(performEndOutOfGameCommand);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            Commands.PlayerBackInGameCommand.RegisterCommandIfNotRegistered(performEndOutOfGameCommand);
            // The shared composite command outlives the game; when the game closes this list's
            // command leaves it, so a player back in the next game is ended only in that game.
            EventAggregator.GetEvent<CloseGameEvent>().Subscribe(x => Commands.PlayerBackInGameCommand.UnregisterCommand(performEndOutOfGameCommand));
            Subscribe<PlayerOutOfGameEvent>(x => bind(), ThreadOption.UIThread);
            Subscribe<PlayersShiftedEvent>(x => bind(), ThreadOption.UIThread);
            bind();
        }
    }
}
