/*
 * Tags for the incoming and outgoing goalkeeper inputs.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class GKChangedElementTags
    {
        public const string GKIn = "GKIn";
        public const string GKOut = "GKOut";
    }
}
