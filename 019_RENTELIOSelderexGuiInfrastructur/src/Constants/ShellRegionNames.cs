/*
 * Region names of the shell layout: top, left, right, bottom, main area and status bar, used as
 * navigation targets.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public static class ShellRegionNames
    {
        public const string TopRegion = "ShellTopRegion";
        public const string LeftRegion = "ShellLeftRegion";
        public const string RightRegion = "ShellRightRegion";
        public const string BottomRegion = "ShellBottomRegion";
        public const string MainRegion = "ShellMainRegion";
        public const string StatusBarRegion = "ShellStatusBarRegion";
    }
}
