/*
 * A bindable slot for one player inside a game event. It carries a fixed tag and role type, a sort
 * position, an enabled flag and the chosen player. Setting Player also derives JerseyText, so a
 * view bound to both stays in step. SetPlayer looks the player up through an injected
 * IPlayerSelectorService and does nothing until that service is assigned. IsPositivePart and
 * IsNegativePart sort the role types into the two sides of an event.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;

    using System.Linq.Expressions;

    using Client.Infrastructure.Base;

    using Client.Game.Contracts;

    public class DuringPlayerDTO : NotificationObject
    {
        /// <summary>
        /// Slots start enabled; Tag and Type cannot change after construction, while Sort stays
        /// publicly settable.
        /// </summary>
        public DuringPlayerDTO(int sort, string tag, DuringPlayerDTOType type)
        {
            Sort = sort;
            Tag = tag;
            Type = type;
            Enabled = true;
        }

        public int Sort { get; set; }

        public string Tag { get; private set; }

        public DuringPlayerDTOType Type { get; private set; }

        private bool _Enabled;
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                // The equality guard stops a PropertyChanged event when the same value is assigned
                // again; the other notifying setters work the same way.
                if (_Enabled == value)
                {
                    return;
                }

                _Enabled = value;
                RaisePropertyChanged(() => this.Enabled);
            }
        }

        private CommonTypes.SelectedPlayer _Player;
        public CommonTypes.SelectedPlayer Player
        {
            get
            {
                return _Player;
            }
            set
            {
                // This setter has no equality guard, so it raises PropertyChanged for Player on
                // every assignment. JerseyText is recomputed first and notifies only if its text
                // changed.
                _Player = value;

                if (this.Player == null)
                {
                    // A cleared player gives an empty string, never null, so a bound jersey box
                    // shows blank.
                    this.JerseyText = string.Empty;
                }
                else
                {
                    this.JerseyText = this.Player.JerseyNumber.ToString();
                }
                RaisePropertyChanged(() => this.Player);
            }
        }

        private string _JerseyText;
        public string JerseyText
        {
            get
            {
                return _JerseyText;
            }
            set
            {
                if (_JerseyText == value)
                {
                    return;
                }

                _JerseyText = value;
                RaisePropertyChanged(() => this.JerseyText);
            }
        }

        /// <summary>
        /// GA1A1, PenaltyShooter, PosPart and PosPartGoalie belong to the attacking side; adding a
        /// type means choosing which of these two lists it joins.
        /// </summary>
        public bool IsPositivePart
        {
            get
            {
                return
                    Type == DuringPlayerDTOType.GA1A1 ||
                    Type == DuringPlayerDTOType.PenaltyShooter ||
                    Type == DuringPlayerDTOType.PosPart ||
                    Type == DuringPlayerDTOType.PosPartGoalie;
            }
        }

        /// <summary>
        /// Types in neither list make both this and IsPositivePart false.
        /// </summary>
        public bool IsNegativePart
        {
            get
            {
                return
                    Type == DuringPlayerDTOType.NegPart ||
                    Type == DuringPlayerDTOType.NegPartGoalie;
            }
        }

        public IPlayerSelectorService SelectionService { get; set; }

        /// <summary>
        /// The lookup is skipped silently when no selector service is set, and Player keeps its old
        /// value. If GetPlayer returns null, the slot is cleared and JerseyText becomes empty.
        /// </summary>
        public void SetPlayer(int playerId, bool onlyActive)
        {
            if (SelectionService == null)
            {
                return;
            }

            Player = SelectionService.GetPlayer(playerId, onlyActive);
        }
    }
}
