/*
 * Backs a lineup button bound to one player. Player, IsVisible, ToolTip and Text are all computed
 * from ToIPlayer, so its setter raises each of them whenever the player changes. With no player
 * the button is hidden and its text and tooltip are empty. IncTimeOnIce adds to the player's total
 * time on ice and raises no notification.
 */
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using Line = RENTELIO.Base.Enums.PlayerEnums.Line;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    public class SelectPlayerButtonDTO : NotificationObject
    {
        private ToIPlayer _ToIPlayer;
        private bool _IsEnabled = true;
        private bool _Highlight = false;

        public ToIPlayer ToIPlayer
        {
            get => _ToIPlayer;
            set
            {
                // Assigning the same player again returns early, so no notifications are raised.
                if (_ToIPlayer == value)
                    return;
                _ToIPlayer = value; 
                // Every property computed from ToIPlayer is announced here, because none of them
                // has a setter of its own.
                RaisePropertyChanged(() => ToIPlayer); 
                RaisePropertyChanged(() => Player); 
                RaisePropertyChanged(() => IsVisible);
                RaisePropertyChanged(() => ToolTip);
                RaisePropertyChanged(() => Text);
                if(ToIPlayer != null)
                    RaisePropertyChanged(() => ToIPlayer.IsOutOfGame);
            }
        }

        /// <summary>
        /// Null when there is no ToIPlayer, and the explicit cast throws if the player object is
        /// not a SelectedPlayer.
        /// </summary>
        public SelectedPlayer Player => (SelectedPlayer) ToIPlayer?.Player;

        /// <summary>
        /// The button is shown only while a player is assigned.
        /// </summary>
        public bool IsVisible => Player != null;

        public bool IsEnabled
        {
            get => _IsEnabled;
            set
            {
                _IsEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
        /// <summary>
        /// A plain flag with change notification, and no other member here reads it.
        /// </summary>
        public bool Highlight
        {
            get => _Highlight;
            set
            {
                _Highlight = value;
                RaisePropertyChanged(() => Highlight);
            }
        }

        public string ToolTip
        {
            get
            {
                StringBuilder o = new StringBuilder();

                if (Player != null)
                {
                    o.AppendFormat("{0}", Player.DisplayNameFull);
                    o.AppendLine();
                    o.AppendFormat("Position: {0}", Player.PositionInGame);
                    o.AppendLine();
                    // The GK line is shown by its enum name and every other line by its number.
                    o.AppendFormat("Line: {0}", Player.Line == Line.GK ? "" + Player.Line : ((int)Player.Line).ToString());
                }

                return o.ToString();
            }
        }

        public string Text
        {
            get
            {
                if (Player != null)
                {
                    return Player.JerseyNumber.ToString();
                }
                // An empty label for a button without a player.
                return string.Empty;
            }
        }
        
        public void IncTimeOnIce(int c = 1)
        {
            // Adds to the total time on ice, not the current shift time, and raises nothing, so
            // bindings to that total must refresh on their own.
            ToIPlayer.PlayerInfo.TotalTimeOnIce = ToIPlayer.PlayerInfo.TotalTimeOnIce + c;
        }

        /// <summary>
        /// Goes through the ToIPlayer setter, so a new button already has its dependent properties
        /// announced.
        /// </summary>
        public SelectPlayerButtonDTO(ToIPlayer p)
        {
            ToIPlayer = p;
        }

        /// <summary>
        /// Reassigns through the same setter, so passing the current player again changes nothing.
        /// </summary>
        public void SetPlayer(ToIPlayer p)
        {
            ToIPlayer = p;
        }

    }
}
