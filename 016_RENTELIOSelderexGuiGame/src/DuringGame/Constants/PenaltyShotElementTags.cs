/*
 * Tags for the shooter and OGK inputs of a penalty shot.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class PenaltyShotElementTags
    {
        public const string PenaltyShotBy = "PenaltyShotBy";
        public const string OGK = "OGK";
    }
}
