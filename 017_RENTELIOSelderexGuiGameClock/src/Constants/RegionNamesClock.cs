namespace RENTELIO.Selderex.Gui.GameClock.Constants
{
    public static class RegionNamesClock
    {
        /// <summary>
        /// The placeholder takes the region's short name, e.g. "GameClock" gives
        /// "RENTELIO.Selderex.Gui.GameClock.ClockGameClockRegion".
        /// </summary>
        private const string strformat = "RENTELIO.Selderex.Gui.GameClock.Clock{0}Region";
        public static string GameClock = string.Format(strformat, "GameClock");
    }
}
