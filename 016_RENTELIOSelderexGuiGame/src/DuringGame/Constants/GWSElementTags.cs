/*
 * Tags for the shooter and OGK inputs of a GWS event.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class GWSElementTags
    {
        public const string GWSShotBy = "GWSShotBy";
        public const string OGK = "OGK";
    }
}
