/*
 * Holds a player's current on-ice state for data binding. It stores the position being played and
 * the time on ice, and derives from them whether the player is on the ice and a formatted time.
 * Each setter also raises notifications for the derived properties that depend on it, so bound
 * views refresh them.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public class OnIceInfo : NotificationObject
    {
        private PlayerEnums.Position? _CurrentPosition;
        public PlayerEnums.Position? CurrentPosition 
        {
            get 
            { 
                return _CurrentPosition; 
            } 
            set 
            { 
                // No equality check, so every assignment notifies. IsOnIce is raised as well
                // because it is computed from this value.
                _CurrentPosition = value;
                RaisePropertyChanged(() => CurrentPosition);
                RaisePropertyChanged(() => IsOnIce);
            }
        }


        private int _CurrentTimeOnIce;
        public int CurrentTimeOnIce 
        { 
            get 
            { 
                return _CurrentTimeOnIce; 
            } 
            set 
            { 
                _CurrentTimeOnIce = value;
                RaisePropertyChanged(() => CurrentTimeOnIce);
                // The display text is computed from CurrentTimeOnIce, so it is announced together
                // with it.
                RaisePropertyChanged(() => CurrentTimeOnIceDisplay);
            } 
        }



        public string CurrentTimeOnIceDisplay
        {
            get
            {
                return CurrentTimeOnIce.ToRENTELIOGameTimeFormat();
            }
        }

        public bool IsOnIce 
        { 
            get
            {
                // A player counts as on ice exactly when a position is set, so clearing the
                // position to null takes them off.
                return CurrentPosition != null;
            } 
        }
    }
}
