/*
 * Three string constants that name views, kept in one place so callers pass and compare the same
 * text.
 */
namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class CommandArgs
    {
        public const string ByLine = "TeamLinesView";
        public const string ByPosition = "ByPositionView";
        public const string ByNumbers = "ByNumbersView";
    }
}
