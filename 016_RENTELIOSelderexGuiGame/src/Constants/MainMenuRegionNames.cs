namespace RENTELIO.Selderex.Gui.Game.Constants
{
    /// <summary>
    /// Prism region names of the main menu screen; they must match the names set in MainMenuView.
    /// </summary>
    public static class MainMenuRegionNames
    {
        public const string ClientInfo = "MainMenuClientInfoRegion";
        public const string HeaderRegion = "MainMenuHeaderRegion";
        public const string MainContent = "MainMenuMainContentRegion";
        public const string MenuRegion = "MainMenuMenuRegion";
        public const string GameClockRegion = "MainMenuGameClockRegion";
    }
}
