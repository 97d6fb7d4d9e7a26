/*
 * Keeps the players currently on ice in an observable list and finds one by current position, with
 * a goalkeeper lookup also matching a player whose current position is EG.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Enums;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    public class OnIceCollection : ObservableCollection<PlayerOnIceDTO>
    {
        #region Constructors

        public OnIceCollection()
        {
        }

        #endregion Constructors

        #region Methods

        public PlayerOnIceDTO this[Position pos]
        {
            get
            {
                // A GK request accepts EG as well, so the goal slot still resolves when its player
                // stands at EG; if both a GK and an EG player are present, SingleOrDefault throws.
                if (pos == Position.GK)
                    return this.SingleOrDefault(p => p.Player.OnIceInfo.CurrentPosition == pos || p.Player.OnIceInfo.CurrentPosition == Position.EG);
                else
                return this.SingleOrDefault(p => p.Player.OnIceInfo.CurrentPosition == pos);
            }
        }

        #endregion Methods

    }
}
