/*
 * View model for the dialog that adds a player by jersey number and position. The caller first
 * passes in the player selector service and a selection mode through InitView; the mode decides
 * which positions are offered. ValidateSave rejects a missing or out-of-range jersey number by
 * throwing a MessageException carrying a user-facing message. performSave then hands the number
 * and the selected position to the stored service. The header text is looked up through the
 * translator each time it is read.
 */
namespace RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using RENTELIO.Base.Enums;
    using RENTELIO.Selderex.Client.Common;
    using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
    using RENTELIO.Selderex.Gui.Infrastructure.Base;
    using RENTELIO.Types.Enums;
    using RENTELIO.Types.Infrastructure.Messages;
    using RENTELIO.Selderex.Client.Common.CommonTypes;

    public class AddPlayerVM : DialogVMBase
    {
        private IPlayerSelectorService _PlayerSelectorService;

        public AddPlayerVM() : base()
        {

        }

        /// <summary>
        /// Must run before saving, since performSave uses the stored service. For any mode other
        /// than OnlyPlayers or All, Positions stays null.
        /// </summary>
        public void InitView(IPlayerSelectorService pss, EnabledSelectPlayers e)
        {
            this._PlayerSelectorService = pss;
            // RW is preselected in every mode, including modes that leave Positions null.
            this.SelectedPosition = PlayerEnums.Position.RW; // default value

            if (e == EnabledSelectPlayers.OnlyPlayers)
            {
                // OnlyPlayers removes None and GK, so only skater positions are offered. All keeps
                // every enum value, None included.
                this.Positions = EnumExtensions.GetEnumList<PlayerEnums.Position>().Where(x => x != PlayerEnums.Position.None && x != PlayerEnums.Position.GK).ToList();
            } else
            {
                if (e == EnabledSelectPlayers.All)
                {
                    this.Positions = EnumExtensions.GetEnumList<PlayerEnums.Position>().ToList();
                }
            }


        }

        public string Header_Label
        {
            get
            {
                return this.Translator.Translate("Add Player");
            }
        }



        private int? _JerseyNumber;
        public int? JerseyNumber
        {
            get
            {
                return this._JerseyNumber;
            }
            set
            {
                if (this._JerseyNumber != value)
                {
                    this._JerseyNumber = value;
                    RaisePropertyChanged(() => this.JerseyNumber);
                }
            }
        }


        private PlayerEnums.Position _SelectedPosition;
        public PlayerEnums.Position SelectedPosition
        {
            get
            {
                return this._SelectedPosition;
            }
            set
            {
                if (this._SelectedPosition != value)
                {
                    this._SelectedPosition = value;
                    RaisePropertyChanged(() => this.SelectedPosition);
                }
            }
        }

        private List<PlayerEnums.Position> _Positions;
        public List<PlayerEnums.Position> Positions
        {
            get
            {
                return this._Positions;
            }
            set
            {
                if (this._Positions != value)
                {
                    this._Positions = value;
                    RaisePropertyChanged(() => this.Positions);
                }
            }
        }



        protected override void ValidateSave()
        {
            // Both ends are inclusive: 1 and 99 pass, while 0, 100 and a null entry all throw.
            if (!this.JerseyNumber.HasValue || (this.JerseyNumber.Value < 1 || this.JerseyNumber.Value > 99))
            {
                throw new MessageException("Please enter a valid jersey number between 1-99");
            }
        }

        protected override void performSave()
        {
            // Reading JerseyNumber.Value is only sound once ValidateSave has rejected a null
            // number.
            this._PlayerSelectorService.AddPlayer(this.JerseyNumber.Value, this.SelectedPosition);
        }
    }
}
