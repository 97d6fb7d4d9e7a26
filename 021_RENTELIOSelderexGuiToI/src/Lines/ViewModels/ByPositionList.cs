using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Selderex.Gui.ToI.Base;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    /// <summary>
    /// The team's players for the by-position view; indexed by a position it gives the players
    /// who play there.
    /// </summary>
    public class ByPositionList : ObservableCollection<SelectPlayerButtonDTO>
    {
        public List<SelectPlayerButtonDTO> this[Position pos]
        {
            get { return this.Where(p => p.Player != null && p.Player.PositionInGame == pos).ToList(); }
        }
    }
}
