namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Constants
{
  public static class RegionNamesShell
  {
    private const string strformat = "RENTELIO.Selderex.Gui.GameClock.StandAlone.Shell{0}Region";
    /// <summary>
    /// Evaluates to "RENTELIO.Selderex.Gui.GameClock.StandAlone.ShellMainContentRegion"; views
    /// registered under this name appear there.
    /// </summary>
    public static string MainContent = string.Format("RENTELIO.Selderex.Gui.GameClock.StandAlone.Shell{0}Region", (object) "MainContent");
  }
}
