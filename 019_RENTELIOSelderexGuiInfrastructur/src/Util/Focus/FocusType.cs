/*
 * Lists the focus categories: player and goalie kinds, plus NotPlayer.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Util.Focus
{
    public enum FocusType
    {
        GA1A2Player, PosPartPlayer, NegPartPlayer, PosPartGoalie, NegPartGoalie, NotPlayer
    }
}
