/*
 * Keeps the lineup buttons in an observable list and finds one by its player's in-game position;
 * the lookup gives null when no button matches, and SingleOrDefault throws when two buttons share
 * that position.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Enums;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    public class LineUpCollection : ObservableCollection<SelectPlayerButtonDTO>
    {
        #region Constructors

        public LineUpCollection()
        {
        }

        #endregion Constructors

        #region Methods

        public SelectPlayerButtonDTO this[Position pos]
        {
            get
            {
                return this.SingleOrDefault(p => p.Player.PositionInGame == pos);
            }
        }

        #endregion Methods

    }
}
