/*
 * Drives the dialog that adds a player to one line: PerformInit must run first, storing the
 * services and line number and filling PlayerPositions with the positions that no player on that
 * line holds in period 1. The view binds the translated labels, the chosen position and the jersey
 * number. ValidateSave rejects a missing or out-of-range jersey and an unset position. performSave
 * then hands the jersey, position and line number to the player selector service. performSave
 * reads JerseyNumber.Value without a null check, so it relies on ValidateSave's null test having
 * passed.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.ToI.Player.ViewModels
{
    public class AddPlayerVM : DialogVMBase
    {
        public AddPlayerVM()
        {
        }

        private IPlayerSelectorService _PlayerSelectorService;
        private IPlayerInfoService _PlayerInfoService;
        private int _LineNumber;
        private List<PlayerEnums.Position> _PlayerPositions;
        private PlayerEnums.Position _SelectedPosition;
        private int? _jerseyNumber;


        /// <summary>
        /// Only period 1 is queried, so the positions offered reflect that line's line-up in period
        /// 1, whatever period is in play.
        /// </summary>
        public void PerformInit(IPlayerSelectorService selectorservice, IPlayerInfoService pis, int linenumber)
        {
            _PlayerSelectorService = selectorservice;
            _PlayerInfoService = pis;
            LineNumber = linenumber;
            PlayerPositions = new List<PlayerEnums.Position>();

            var playersonline = _PlayerInfoService.GetPlayerInfoByLine(linenumber: linenumber, period: 1).Select(x => x.Player.PositionInGame);
            foreach (PlayerEnums.Position pos in System.Enum.GetValues(typeof(PlayerEnums.Position)))
            {
                // GK and None are never offered; None is also what ValidateSave
                // rejects.
                if (pos == PlayerEnums.Position.GK || pos == PlayerEnums.Position.None)
                    continue;

                // Skips positions already held on this line, e.g. if the line already has LW and
                // C, those two are left out and the other non-GK positions are listed.
                if (playersonline.Contains(pos))
                    continue;

                PlayerPositions.Add(pos);
            }

            // The list was announced empty when it was assigned, before the loop filled it, so
            // this second notice makes the view re-read the filled list.
            RaisePropertyChanged(() => this.PlayerPositions);
        }


        public string Header_Label => base.Translator.Translate("Add player");
        public string Line_Label => base.Translator.Translate("Line");
        public string Jersey_Label => base.Translator.Translate("Jersey");
        public string Position_Label => base.Translator.Translate("Position");

        public int LineNumber
        {
            get { return _LineNumber; }
            set
            {
                _LineNumber = value;
                RaisePropertyChanged(() => this.LineNumber);
            }
        }
        public List<PlayerEnums.Position> PlayerPositions
        {
            get { return _PlayerPositions; }
            set
            {
                _PlayerPositions = value;
                RaisePropertyChanged(() => this.PlayerPositions);
            }
        }
        public PlayerEnums.Position SelectedPosition
        {
            get { return _SelectedPosition; }
            set
            {
                _SelectedPosition = value;
                RaisePropertyChanged(() => this.SelectedPosition);
            }
        }
        /// <summary>
        /// Nullable so that an empty input field stays null, which ValidateSave then rejects.
        /// </summary>
        public int? JerseyNumber
        {
            get { return _jerseyNumber; }
            set
            {
                _jerseyNumber = value;
            }
        }

        protected override void ValidateSave()
        {
            // Null, 0 and 100 all fail, while 1 and 99 pass; the jersey test runs first, so its
            // message wins when both fields are wrong.
            if (JerseyNumber == null || JerseyNumber.Value < 1 || JerseyNumber.Value > 99)
            {
                throw new MessageException("Please enter a valid jersey number between 1-99");
            }

            // A position left at None fails with its own message, since None is never in the
            // offered list.
            if (SelectedPosition == PlayerEnums.Position.None)
            {
                throw new MessageException("Please choose a position");
            }
        }

        protected override void performSave()
        {
            _PlayerSelectorService.AddPlayer(Jersey: JerseyNumber.Value,
                                             Position: SelectedPosition,
                                             LineNumber: this.LineNumber);
        }

      

    }
}
