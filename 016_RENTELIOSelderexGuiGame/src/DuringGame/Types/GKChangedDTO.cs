/*
 * An event with two goalkeeper slots, incoming and outgoing. Both slots use the same role type,
 * and both go into the shared Players list.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    public class GKChangedDTO : GameEventDTO
    {
        #region Public properties

        public bool IsFirstGKIn { get; set; }

        public DuringPlayerDTO GKIn { get; set; }

        public DuringPlayerDTO GKOut { get; set; }

        #endregion Public properties

        public GKChangedDTO()
        {
            var sort = 1;

            GKIn = new DuringPlayerDTO(sort++, "GKIn", DuringPlayerDTOType.PosPartGoalie);
            // GKOut gets the fixed sort -1 instead of the next counter value, so it orders before
            // GKIn (1). Both are PosPartGoalie, so IsPositivePart is true for each.
            GKOut = new DuringPlayerDTO(-1, "GKOut", DuringPlayerDTOType.PosPartGoalie);

            Players.Add(GKIn);
            Players.Add(GKOut);
        }
    }
}
