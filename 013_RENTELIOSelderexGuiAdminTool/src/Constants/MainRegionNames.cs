namespace RENTELIO.Selderex.Gui.AdminTool.Constants
{
    public static class MainRegionNames
    {
        /// <summary>
        /// Each name is this prefix plus a suffix. For example, Menu becomes
        /// "RENTELIO.Selderex.Gui.AdminTool.MainRegion.Menu".
        /// </summary>
        const string StrFormat = "RENTELIO.Selderex.Gui.AdminTool.MainRegion.{0}";
        public static string Menu = string.Format(StrFormat, "Menu");
        public static string MainContent = string.Format(StrFormat, "MainContent");
        public static string Search = string.Format(StrFormat, "Search");
        public static string GameList = string.Format(StrFormat, "GameList");

        public static class ChatRegionNames
        {

            const string ChatStrFormat = "RENTELIO.Selderex.Gui.AdminTool.MainRegion.Chat.{0}";
            public static string DisplayList = string.Format(StrFormat, "DisplayList");
        }

        public static class SystemDataRegionNames
        {
            const string SystemDataRegFormat = "RENTELIO.Selderex.Gui.AdminTool.SystemData.Region.{0}";
            /// <summary>
            /// Gives "RENTELIO.Selderex.Gui.AdminTool.SystemData.Region.Main". These are static fields,
            /// not constants, assigned when the type is initialised.
            /// </summary>
            public static string SystemDataMainRegion = string.Format(SystemDataRegFormat, "Main");
        }

        public static class UpdateRegionNames
        {
            const string UpdateStrFormat = "RENTELIO.Selderex.Gui.AdminTool.MainRegion.Update.{0}";
        }        
    }
}
