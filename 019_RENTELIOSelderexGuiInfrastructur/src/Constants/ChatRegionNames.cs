namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public static class ChatRegionNames
    {
        /// <summary>
        /// Region of the chat window that shows the chat view.
        /// </summary>
        public const string MainContent = "ChatMainContentRegion";
    }
}
