/*
 * Wraps a player who is on ice for display, giving a tooltip and a flag that turns on once the
 * player's current time on ice passes 120. The flag stays off only for a player whose current and
 * in-game positions are both GK. IncTimeOnIce raises the counter and re-raises the flag, so bound
 * views follow each change.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using Line = RENTELIO.Base.Enums.PlayerEnums.Line;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    public class PlayerOnIceDTO : NotificationObject
    {
        private ToIPlayer _Player;

        public ToIPlayer Player
        {
            get => _Player;
            // IsBlinking is read from the player, so swapping the player must announce both
            // properties.
            set { _Player = value; RaisePropertyChanged(() => Player); RaisePropertyChanged(() => IsBlinking); }
        }

        public bool IsBlinking
        {
            get
            {
                // True when time on ice exceeds 120 and the player is not GK in both positions.
                // For example, a skater at 121 blinks and one at 120 does not, while a goalkeeper
                // at GK in both never blinks.
                if ((Player.OnIceInfo.CurrentPosition.Value != Position.GK ||
                     Player.Player.PositionInGame != Position.GK) &&
                    Player.OnIceInfo.CurrentTimeOnIce > 120)
                {
                    return true;

                }
                return false;
            }
        }

        public string ToolTip
        {
            get
            {
                System.Text.StringBuilder o = new System.Text.StringBuilder();

                // Without a player the tooltip is an empty string.
                if (Player != null)
                {
                    o.AppendFormat("{0}", Player.Player.DisplayNameFull);
                    o.AppendLine();
                    o.AppendFormat("Position: {0}", Player.Player.PositionInGame);
                    o.AppendLine();
                    // The GK line is shown by its enum name and every other line by its number.
                    o.AppendFormat("Line: {0}", Player.Player.Line == Line.GK ? ""+Player.Player.Line : ((int)Player.Player.Line).ToString());
                }

                return o.ToString();
            }
        }

        public void IncTimeOnIce(int c = 1)
        {
            // Adds to the current time on ice, the same value that IsBlinking compares with 120.
            Player.OnIceInfo.CurrentTimeOnIce += c;
            // Re-raised so the view notices the crossing, for example when 119 plus 2 gives 121.
            RaisePropertyChanged(() => IsBlinking);
        }

        public PlayerOnIceDTO(ToIPlayer sp)
        {
            Player = sp; 
        }
    }
}
