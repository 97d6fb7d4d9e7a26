/*
 * Wraps a player for time-on-ice tracking, combining the selected player, stats and on-ice state
 * with notifications for data binding. A ToIPlayer can be built from a SelectedPlayer, which also
 * sets the jersey, or from a bare jersey number. IsOnIce and IsOutOfGame are read through
 * OnIceInfo and PlayerInfo, and are false while those objects are null. Replacing either object
 * raises notifications for the flag derived from it.
 */
using System;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public class ToIPlayer : NotificationObject
    {
        private SelectedPlayer _Player;
        private PlayerInfo _PlayerInfo;
        private OnIceInfo _OnIceInfo;

        /// <summary>
        /// Nullable jersey number. It is filled from the player or from the jersey constructor, and
        /// stays null when a null player is passed in.
        /// </summary>
        private int? _Jersey;

        public ToIPlayer(SelectedPlayer sp)
        {
            Player = sp;
        }

        public ToIPlayer(int jersey)
        {
            Jersey = jersey;
        }

        public SelectedPlayer Player
        {
            get
            {
                return _Player;
            }
            set
            {
                _Player = value;

                // A null player leaves the current Jersey unchanged. A non-null player overwrites
                // it with the player's JerseyNumber.
                if (value != null)
                {
                    Jersey = Player.JerseyNumber;
                }

                RaisePropertyChanged(() => Player);
            }
        }


        public PlayerInfo PlayerInfo
        {
            get
            {
                return _PlayerInfo;
            }
            set
            {
                _PlayerInfo = value;
                RaisePropertyChanged(() => PlayerInfo);
                // IsOutOfGame is computed through PlayerInfo, so it is announced when the object
                // is replaced. A later change to PlayerInfo.IsOutOfGame raises nothing on this
                // object.
                RaisePropertyChanged(() => IsOutOfGame);
            }
        }

        public OnIceInfo OnIceInfo
        {
            get
            {
                return _OnIceInfo;
            }
            set
            {
                _OnIceInfo = value;
                RaisePropertyChanged(() => OnIceInfo);
                // Same reasoning as PlayerInfo: IsOnIce depends on the OnIceInfo reference.
                RaisePropertyChanged(() => IsOnIce);
            }
        }



        public int? Jersey 
        { 
            get 
            { 
                return _Jersey; 
            } 
            set 
            {
                _Jersey = value;
                RaisePropertyChanged(() => Jersey);
            } 
        }

        public string JerseyDisplay
        {
            get
            {
                // Without a player, the jersey number is shown, for example 17 becomes "17", or an
                // empty string when no number is set. With a player, the player's own
                // JerseyDisplay is used.
                if (Player == null)
                {
                    if (!Jersey.HasValue)
                        return String.Empty;

                    return Jersey.Value.ToString();
                }

                return this.Player.JerseyDisplay;
            }
        }


        public bool IsOnIce
        {
            get
            {
                // False when OnIceInfo is missing, otherwise the value of its IsOnIce.
                return OnIceInfo != null && OnIceInfo.IsOnIce;
            }
        }

        public bool IsOutOfGame
        {
            get
            {
                return PlayerInfo != null && PlayerInfo.IsOutOfGame;
            }
        }
    }
}
