
namespace RENTELIO.Selderex.Gui.Shots.Constants
{
    /// <summary>
    /// Region names shared by the shots module's views and navigation calls; changing a value
    /// breaks any XAML that uses the same text.
    /// </summary>
    public static class RegionNames
    {
        // views on ShotsWindow
        public const string Goal = "GoalRegion";
        public const string Controls = "ControlsRegion";

        // views on PlayerWindow used for editing a Shot
        public const string EditShotSelectPlayer = "EditShotSelectPlayerRegion";

        // views on PlayerWindow used when creating a Shot
        public const string SelectShotPlayer = "SelectShotPlayerRegion";

        public const string RegisterShotPopup = "RegisterShotPopupRegion";
        public const string RegisterShotPopupContent = "RegisterShotPopupContentRegion";
    }
}
