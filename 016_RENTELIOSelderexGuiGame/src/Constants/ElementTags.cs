/*
 * Tag for the time input box.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants
{
    public static class ElementTags
    {
        public const string Time = "TimeInputBox";
    }
}
