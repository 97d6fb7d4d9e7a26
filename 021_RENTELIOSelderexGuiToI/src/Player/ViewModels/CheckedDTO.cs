/*
 * Wraps a ToIPlayer as a checkable row whose Checked and IsEnabled flags notify the view when they
 * change, plus a Position that the creator sets after construction. DTOList holds these rows and
 * lets callers find a row by position.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Gui.ToI.Player.ViewModels
{
    public class CheckedDTO : NotificationObject
    {
        public CheckedDTO(ToIPlayer sh)
        {
            Player = sh;
            // A row always starts unchecked.
            Checked = false;
        }

        private ToIPlayer _Player;
        public ToIPlayer Player
        {
            get
            {
                return _Player;
            }
            set
            {
                _Player = value;
                RaisePropertyChanged(() => Player);
            }
        }

        private bool _Checked;
        public bool Checked
        {
            get
            {
                return _Checked;
            }
            set
            {
                _Checked = value;
                RaisePropertyChanged(() => Checked);
            }
        }

        /// <summary>
        /// Rows start enabled; callers disable a row to lock its state.
        /// </summary>
        private bool _IsEnabled = true;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// Plain property with no change notice, so set it before the row is shown.
        /// </summary>
        public PlayerEnums.Position Position { get; set; }
    }

    public class DTOList : ObservableCollection<CheckedDTO>
    {
        public CheckedDTO this[PlayerEnums.Position pos]
        {
            get
            {
                // Returns null when no row has this position and throws InvalidOperationException
                // when two rows share it.
                return this.SingleOrDefault(x => x.Position == pos);
            }
        }
    }
}
