/*
 * Builds the region-name strings used to place views, each by putting the member's own name into
 * the Main{0}Region pattern, so GameInfo becomes MainGameInfoRegion and RegisteredShots becomes
 * MainRegisteredShotsRegion.
 */
namespace RENTELIO.Selderex.Gui.Shots.Constants
{
    public static class MainRegionNames
    {
        /// <summary>
        /// Pattern shared by every name below; changing it renames all regions at once.
        /// </summary>
        public const string strformat = "Main{0}Region";

        public static string GameInfo = string.Format(strformat, nameof(GameInfo));
        public static string TeamInfo = string.Format(strformat, nameof(TeamInfo));

        public static string Menu = string.Format(strformat, nameof(Menu));
        public static string ClientInfo = string.Format(strformat, nameof(ClientInfo));
        public static string MainContent = string.Format(strformat, nameof(MainContent));

        public static string OKCancel = string.Format(strformat, nameof(OKCancel));

        public static string RegisteredShots = string.Format(strformat, nameof(RegisteredShots));
    }
}
