/*
 * Element name of the chat message input box.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants
{
    public static class ElementNames
    {
        public const string ChatMessageInputBox = "ChatMessageInputBox";
    }
}
