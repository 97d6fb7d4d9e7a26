/*
 * Names of the before-game UI regions: the main content area and the home and guest line-up areas.
 */
namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Constants
{
    public static class RegionNames
    {
        public const string MainContentRegion = "BeforeGameMainContentRegion";
        public const string LineUpRegionHome = "BeforeGameLineUpRegionHome";
        public const string LineUpRegionGuest = "BeforeGameLineUpRegionGuest";

    }
}
