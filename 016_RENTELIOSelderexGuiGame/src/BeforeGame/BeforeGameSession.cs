/*
 * Keeps one team's before-game state as bindable properties shared by that team's views. Each
 * setter ignores a value equal to the current one; otherwise it stores the value and announces the
 * change.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Types;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame
{
    /// <summary>
    /// What one team's roster view and its lineup share while the before-game screen is open: the
    /// team's players, the lineup slots, whether the user may edit and whether anything is unsaved.
    /// </summary>
    public class BeforeGameSession : NotificationObject
    {
        private bool _ContentEnabled;
        private bool _ContentChanged;
        private List<PlayerDTO> _Players;
        private LineUpDTO _LineUp;

        /// <summary>
        /// The side is fixed at construction, because IsHome has only a private setter.
        /// </summary>
        public BeforeGameSession(bool isHome)
        {
            IsHome = isHome;
        }

        public bool IsHome { get; private set; }

        public bool ContentEnabled
        {
            get { return _ContentEnabled; }
            set
            {
                // Assigning the current value again raises no notification.
                if (_ContentEnabled == value) return;
                _ContentEnabled = value;
                RaisePropertyChanged(() => ContentEnabled);
            }
        }

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                if (_ContentChanged == value) return;
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }

        public List<PlayerDTO> Players
        {
            get { return _Players; }
            set
            {
                // The comparison is by reference. Assigning the same list raises nothing even if
                // its contents changed, and changes inside the list are never announced.
                if (_Players == value) return;
                _Players = value;
                RaisePropertyChanged(() => Players);
            }
        }

        public LineUpDTO LineUp
        {
            get { return _LineUp; }
            set
            {
                // This uses LineUpDTO's == operator, so assigning the lineup object that is
                // already held raises nothing.
                if (_LineUp == value) return;
                _LineUp = value;
                RaisePropertyChanged(() => LineUp);
            }
        }
    }
}
