/*
 * Turns key presses into player shifts for the time-on-ice panel. Key names arrive as strings
 * through the shared KeyboardInputCommand, which MainView fires on key down. Digits build up a
 * jersey number, and Enter resolves it into either the on-ice player going out or the bench player
 * coming in, after checks that add to Messages. A later Enter passes the chosen pair, or one side
 * alone, with the captured InputTime to ShiftPlayer. State is then reset through performReset.
 * OnNavigatedTo must run before keys arrive, because PerformInit picks the player data service and
 * registers the commands.
 */
using Unity;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Telerik.Windows.Controls.Input;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.ToI.Base;
using System.Windows.Input;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI;
namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    using Commands = RENTELIO.Selderex.Gui.ToI.Commands;

    public partial class KeyboardInputVM : ToIVMBase
    {
        private readonly  IUnityContainer _Container;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IGameTimeService _GameTimeService;
        private readonly IShiftService _ShiftService;
        private readonly IRegionManager _RegionManager;
        /// <summary>
        /// Resolved in PerformInit rather than the constructor, because the home or guest
        /// implementation is chosen from IsHomeClient.
        /// </summary>
        private IPlayerInfoService _PlayerInfoService;
        private IPlayerSelectorService _PlayerSelectorService;
        private IOutOfGameService _outOfGameService;
        const int DIGIT_INDEX = 1;
        const int MAX_JERSEY_LENGTH = 2;
        /// <summary>
        /// Game time captured when the first player of a pending shift is accepted and passed on to
        /// ShiftPlayer. It is null while no shift is being built.
        /// </summary>
        int? InputTime = null;
        private int OutOfGameShiftWarning;

        public KeyboardInputVM(IUnityContainer c)
        {
            _Container = c;

            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _ShiftService = _Container.Resolve<IShiftService>();
            _RegionManager = _Container.Resolve<IRegionManager>();
            _outOfGameService = _Container.Resolve<IOutOfGameService>();
        }

        /// <summary>
        /// Runs on every navigation to the panel: it picks home or guest player data, starts a
        /// fresh empty message list and re-registers the commands.
        /// </summary>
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

            Messages = new ObservableCollection<InputMessage>();
            subscribeCommand();
        }

        public string In_Label
        {
            get { return Translator.Translate("In"); }
        }

        public string Out_Label
        {
            get { return Translator.Translate("Out"); }
        }

        public string Jersey_Label
        {
            get { return Translator.Translate("Jersey input"); }
        }

        public string Header_Label
        {
            get { return Translator.Translate("Keyboardactions"); }
        }

        public string HelpTooltip
        {
            get { return CreateTooltip(); }
        }

        public DelegateCommand<string> KeyboardInputCommand { get; set; }
        public DelegateCommand<SelectedPlayer> SelectPlayerOutCommand { get; set; }
        public DelegateCommand<string> UpdatePopOpenCommand { get; set; }

        /// <summary>
        /// This runs on every navigation, so instances left from an earlier run are removed from
        /// the shared composite commands first. Otherwise the composite would execute both the old
        /// and the new handler for each key.
        /// </summary>
        private void subscribeCommand()
        {
            if (KeyboardInputCommand != null)
            {
                Commands.KeyboardInputCommand.UnregisterCommand(KeyboardInputCommand);
            }
            if (UpdatePopOpenCommand != null)
            {
                Commands.ShowPopupCommand.UnregisterCommand(UpdatePopOpenCommand);
            }
            // Keys are refused while a popup is open. MainView asks CanExecute before forwarding a
            // key and otherwise leaves it unhandled.
            KeyboardInputCommand = new DelegateCommand<string>(inputStateChange, (x) => !PopupOpen);
            Commands.KeyboardInputCommand.RegisterCommand(KeyboardInputCommand);

            SelectPlayerOutCommand = new DelegateCommand<SelectedPlayer>(performSelectPlayertOut);
            UpdatePopOpenCommand = new DelegateCommand<string>(updatePopupOpen);
            Commands.ShowPopupCommand.RegisterCommand(UpdatePopOpenCommand);

            // The shared composite commands outlive the game; when the game closes this panel's
            // commands leave them, so the next game's keys and popups reach only its own panel.
            EventAggregator.GetEvent<CloseGameEvent>().Subscribe(x =>
            {
                Commands.KeyboardInputCommand.UnregisterCommand(KeyboardInputCommand);
                Commands.ShowPopupCommand.UnregisterCommand(UpdatePopOpenCommand);
            });
        }

        private void updatePopupOpen(string obj)
        {
            // The flag arrives as text such as "True", and Boolean.Parse throws on anything other
            // than true or false. RaiseCanExecuteChanged makes the key command re-check the popup
            // state.
            var x = Boolean.Parse(obj);
            PopupOpen = x;
            KeyboardInputCommand.RaiseCanExecuteChanged();
        }

        private bool _PopupOpen;
        public bool PopupOpen
        {
            get
            {
                return _PopupOpen;
            }
            set
            {
                _PopupOpen = value;                
                RaisePropertyChanged(() => PopupOpen);
            }
        }
        private void performSelectPlayertOut(SelectedPlayer obj)
        {
            Call(() => true,
                  res =>
                  {
                      resetDialog();

                  });
        }

        private void resetDialog()
        {
        }
        private void inputStateChange(string keystring)
        {
            Key keycode;
            // An unknown key name leaves keycode at its default, Key.None, which reaches parseText
            // and matches no case, so nothing happens.
            Enum.TryParse<Key>(keystring, true, out keycode);

            parseKeyCode(keycode);
        }

        private void parseKeyCode(Key s)
        {
            // Digit keys form two contiguous ranges of the Key enum, and each name ends in its
            // digit. So NumPad7 and D7 both yield 7 from their last character.
            if (((int)s >= (int)Key.NumPad0 && (int)s <= (int)Key.NumPad9) || ((int)s >= (int)Key.D0 && (int)s <= (int)Key.D9))
            {
                var str = s.ToString();
                performAddInteger((int)char.GetNumericValue(str, str.Length - 1));
            }
            else
            {
                parseText(s);
            }
        }

        private void performAddInteger(int num)
        {
            // Typing past two digits replaces the second digit: with "12", pressing 5 gives "15".
            // The first digit only goes away through Backspace, Escape or Enter.
            StringBuilder sb = new StringBuilder(CurrentJersey);

            if (sb.Length == 2)
            {
                sb[1] = char.Parse(num.ToString());
            }
            else
            {
                sb.Append(num);
            }
            CurrentJersey = sb.ToString();
        }

        private void parseText(Key s)
        {
            switch (s)
            {
                // These four keys match the help text built in CreateTooltip; any other key is
                // ignored.
                case Key.Back: performBackspace(); break;
                case Key.Escape: performReset(); break;
                case Key.Return: performEnter(); break;
                case Key.Delete: performClearPOI(); break;
            }

        }

        private void performClearPOI()
        {
            // Delete key: the shift built by CreateClearIceShift is saved through the shift
            // service. The help text describes this as shifting out everyone but the goalkeeper.
            Call(() => CreateClearIceShift(),
                    res => _ShiftService.Save(res, true));
        }

        private void performBackspace()
        {
            // Does nothing when no digit has been typed.
            if (CurrentJersey.Length > 0)
            {
                CurrentJersey = CurrentJersey.Substring(0, CurrentJersey.Length - 1);
            }
        }

        /// <summary>
        /// Clears the whole pending shift. It is also handed to ShiftPlayer as its completion and
        /// runs on PlayersShiftedEvent.
        /// </summary>
        private void performReset()
        {
            PlayerIn = null;
            PlayerOut = null;
            CurrentJersey = string.Empty;
            CurrentMessage = null;
            InputTime = null;
        }
        private void performEnter()
        {
            // With both players set, or with one set and nothing typed, Enter performs the shift;
            // otherwise it accepts the typed jersey. For example, a player in plus empty input
            // shifts him in with nobody going out.
            if (HasPlayers || (!CurrentJersey.HasValue() && (HasInPlayer || HasOutPlayer)))
            {
                performShift();
            }
            else
            {
                setPlayer();
            }

            // Cleared in both branches so the next Enter starts from empty input.
            CurrentJersey = string.Empty;
        }

        private void setPlayer()
        {
            if (!CurrentJersey.HasValue())
            {
                return;
            }

            // A leading zero is dropped by keeping only the last digit: "07" becomes "7", and a
            // lone "0" stays "0".
            if (CurrentJersey.FirstOrDefault() == '0')
            {
                CurrentJersey = CurrentJersey.Last().ToString();
            }

            var plr = GetPlayer(int.Parse(CurrentJersey));

            if (plr == null)
            {
                return;
            }

            // Where the player is decides the slot: someone on ice can only go out, and someone
            // off ice can only come in.
            if (plr.IsOnIce)
            {
                PlayerOut = plr;
            }
            else
            {
                PlayerIn = plr;
            }

            // Out-of-game players are still accepted but get a non-error notice; performShift
            // returns them to the game before shifting.
            if (plr.IsOutOfGame)
            {
                Messages.Add(new InputMessage { Message = Translator.Translate("Player {0} is out of game, sure you want to shift in?", plr.JerseyDisplay), IsError = false });
                CurrentMessage = Messages.LastOrDefault();
            }

            // Only the first accepted player sets the time, so both halves of a pair share the
            // time of the first entry.
            if (InputTime == null)
            {
                InputTime = CurrentTime;
            }
        }

        private void performShift(bool backInGame = false)
        {
            PlayerEnums.Position? pos = null;
            // A player who is out of game and comes in without anyone going out is returned to the
            // game first; the shift then goes on in the callback, once the end is saved, so the
            // player count below already counts him back.
            if (!backInGame && HasInPlayer && !HasOutPlayer && PlayerIn.IsOutOfGame)
            {
                // The matching out-of-game record is fetched inside Call and handled in the
                // callback. If none matches, the shift still goes on with backInGame set, so this
                // branch is not entered again.
                Call(() => _outOfGameService.GetAllOutOfGames(CurrentPeriod, CurrentTime).FirstOrDefault(x => x.Jersey == PlayerIn.Jersey),
                    res =>
                    {
                        if(res != null)
                        Commands.PlayerBackInGameCommand.Execute(res);
                        performShift(true);
                    });
                return;
            }
            

            // A player coming in with nobody going out needs room on ice. pos becomes the player's
            // own game position if no one on ice holds it, otherwise the first empty position,
            // which may be null.
            if (HasInPlayer && !HasOutPlayer)
            {

                var msgt = new InputMessage { Message = Translator.Translate("No player out is selected"), IsError = true };

                List<ToIPlayer> players = _PlayerInfoService.GetPlayersOnIce(CurrentPeriod, CurrentTime);

                int allowedPlayerCount = _ShiftService.AllowedPlayerCount(true, CurrentPeriod, (int)CurrentTime);

                if (!players.Any(p => p.OnIceInfo.CurrentPosition == PlayerIn.Player.PositionInGame))
                {
                    pos = PlayerIn.Player.PositionInGame;
                }

                var positions = GetEmptyPositions(CurrentPeriod, CurrentTime);
                if (pos == null)
                {
                    pos = positions.FirstOrDefault();
                }

                // The incoming player is counted: with 6 allowed and 6 on ice, 7 > 6, so the shift
                // is refused, the message shown and the selection kept so a player out can still
                // be added.
                if (players.Count + 1 > allowedPlayerCount)
                {
                    CurrentMessage = msgt;
                    return;
                }
            }

            // Null when only a player out is chosen, which shifts him out alone. pos is set only
            // in the in-only case above.
            SelectedPlayer newPlayer = PlayerIn?.Player;
            ShiftPlayer(newPlayer, PlayerOut, InputTime, pos, performReset);
        }

        private ToIPlayer GetPlayer(int num)
        {
            // The lookup uses the period number and time in period from GetTime.
            var plr = _PlayerInfoService.GetPlayerOnIceInfo(num, GetTime(true), GetTime(false));

            if (!IsValid(plr))
            {
                CurrentJersey = string.Empty;
                // IsValid adds a message whenever it returns false, so the last entry gives the
                // reason for this rejection.
                CurrentMessage = Messages.Last();
                return null;
            }

            CurrentMessage = null;
            return plr;
        }

        /// <summary>
        /// Every check runs and each failure adds its own message; the result is false if any check
        /// failed. The twice check stops one jersey filling both sides. The on-ice checks stop a
        /// second player replacing a slot that is already set.
        /// </summary>
        private bool IsValid(ToIPlayer plr)
        {
            InputMessage msg = null;

            if (plr == null)
            {
                msg = new InputMessage { Message = Translator.Translate("Jersey {0} does not exist", CurrentJersey), IsError = true };
                Messages.Add(msg);
                return false;
            }

            if (HasInPlayer && PlayerIn.Jersey == plr.Jersey || HasOutPlayer && PlayerOut.Jersey == plr.Jersey)
            {
                msg = new InputMessage { Message = Translator.Translate("Player {0} cannot be assigned twice", plr.JerseyDisplay), IsError = true };
                Messages.Add(msg);
            }

            if (plr.IsOnIce && HasOutPlayer)
            {
                msg = new InputMessage { Message = Translator.Translate("Player already on ice"), IsError = true };
                Messages.Add(msg);
            }

            if (!plr.IsOnIce && HasInPlayer)
            {
                msg = new InputMessage { Message = Translator.Translate("Player is not on ice"), IsError = true };
                Messages.Add(msg);
            }

            return msg == null;
        }

        private int GetTime(bool periodno)
        {
            int time = 0;

            // Period 0 is handled as an intermission: the period number comes from the
            // intermission service and the time is 0.
            if (_GameTimeService.CurrentPeriod == 0)
            {
                time = periodno ? _IntermissionService.CurrentPeriod.Number : 0;
            }
            else
            {
                time = periodno ? _GameTimeService.CurrentPeriod : _GameTimeService.TimeInPeriod;
            }

            return time;
        }

        /// <summary>
        /// Rebuilt on every HelpTooltip read.
        /// </summary>
        public string CreateTooltip()
        {
            string s = "{0} - {1}";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(s, Translator.Translate("Button"), Translator.Translate("Description")));
            sb.AppendLine("------------------");
            sb.AppendLine(string.Format(s, Translator.Translate("Digits"), Translator.Translate("Enter jerseynumber")));
            sb.AppendLine(string.Format(s, Translator.Translate("Backspace"), Translator.Translate("Remove last digit in jersey")));
            sb.AppendLine(string.Format(s, Translator.Translate("Enter"), Translator.Translate("Accept jerseyinput, perform shift")));
            sb.AppendLine(string.Format(s, Translator.Translate("Escape"), Translator.Translate("Reset input and accepted jerseys")));
            sb.AppendLine(string.Format(s, Translator.Translate("Delete"), Translator.Translate("Shift out all players except goalkeeper")));
            
            return sb.ToString();
        }

        public bool HasInPlayer
        {
            get { return PlayerIn != null; }
        }
        public bool HasOutPlayer
        {
            get { return PlayerOut != null; }
        }
        public bool HasPlayers
        {
            get { return HasInPlayer && HasOutPlayer; }
        }

        private string _CurrentJersey = string.Empty;
        /// <summary>
        /// The digits typed so far, at most two. It is emptied after each Enter, each failed lookup
        /// and each reset.
        /// </summary>
        public string CurrentJersey
        {
            get
            {
                return _CurrentJersey;
            }
            set
            {
                _CurrentJersey = value;
                RaisePropertyChanged(() => CurrentJersey);
            }
        }

        private ToIPlayer _PlayerIn;
        public ToIPlayer PlayerIn
        {
            get
            {
                return _PlayerIn;
            }
            set
            {
                _PlayerIn = value;
                RaisePropertyChanged(() => PlayerIn); ;
            }
        }

        private ToIPlayer _PlayerOut;
        public ToIPlayer PlayerOut
        {
            get
            {
                return _PlayerOut;
            }
            set
            {
                _PlayerOut = value;
                RaisePropertyChanged(() => PlayerOut);
            }
        }


        /// <summary>
        /// Message history for the current navigation; PerformInit replaces it with an empty list.
        /// </summary>
        private ObservableCollection<InputMessage> _Messages;
        public ObservableCollection<InputMessage> Messages
        {
            get
            {
                return _Messages;
            }
            set
            {
                _Messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }

        private InputMessage _CurrentMessage;
        /// <summary>
        /// The single message on display. It is null after a successful lookup or a reset.
        /// </summary>
        public InputMessage CurrentMessage
        {
            get
            {
                return _CurrentMessage;
            }
            set
            {
                _CurrentMessage = value;
                RaisePropertyChanged(() => CurrentMessage);
            }
        }
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            
            UnSubscribeAllEvents();
        }

        /// <summary>
        /// Always true, so navigation here reuses this instance and OnNavigatedTo runs on it again.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Any PlayersShiftedEvent clears the pending input; the handler runs on a background
            // thread.
            Subscribe<PlayersShiftedEvent>((x) =>
            {
                performReset();
            },ThreadOption.BackgroundThread);
            PerformInit();
        }
    }
}
