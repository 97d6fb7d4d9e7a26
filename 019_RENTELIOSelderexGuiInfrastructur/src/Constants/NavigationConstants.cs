/*
 * Holds one navigation key, SaveChatSize, as a shared string constant.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public static class NavigationConstants
    {
        public const string SaveChatSize = "SaveChatSize";
    }
}
