/*
 * Builds the string keys the GUI uses to name its regions and navigation parameters. Most region
 * keys come from substituting a word into one shared pattern; for example, GameInfo becomes
 * "RegionNamesMainGameInfoRegion". The popup keys and the navigation parameter keys are literal
 * constants instead.
 */
namespace RENTELIO.Selderex.Gui.FaceOff.Constants
{
    public static class RegionNamesMain
    {
    private const string strformat = "RegionNamesMain{0}Region";
    public static string GameInfo = string.Format(strformat, "GameInfo");
    public static string Menu = string.Format(strformat, "Menu");
    public static string MainContent = string.Format(strformat, "MainContent");

    public static string PossessionInfo = string.Format(strformat, "PossessionInfo");
    public static string TeamButtons = string.Format(strformat, "TeamButtons");
    public static string ZoneButtons = string.Format(strformat, "ZoneButtons");
    public static string TeamInfoLeft = string.Format(strformat, "TeamInfoLeft");
    public static string TeamInfoRight = string.Format(strformat, "TeamInfoRight");
    public static string GameClockRegion = string.Format(strformat, "GameClockRegion");
   }

  public static class RegionNames
  {
    /// <summary>
    /// This is the same pattern as RegionNamesMain, so RegistredFaceOffs becomes
    /// "RegionNamesMainRegistredFaceOffsRegion". Both classes therefore share one key space, and a
    /// word used in both classes would yield the same key.
    /// </summary>
    private const string strformat = "RegionNamesMain{0}Region";
    public static string RegistredFaceOffs = string.Format(strformat, "RegistredFaceOffs");

    /// <summary>
    /// These two popup keys are fixed literals that do not follow the shared pattern.
    /// </summary>
    public const string RegisterZoneEntryPopup = "ZoneEntryPopupRegion";
    public const string RegisterZoneEntryContent = "RegisterZoneEntryPopupContentRegion";
    public static string HomePlayersView = string.Format(strformat, "HomePlayersView");
    public static string GuestPlayersView = string.Format(strformat, "GuestPlayersView");

  }






  /// <summary>
  /// These are literal keys for passing team, zone and time values between views during navigation.
  /// </summary>
  public static class NavigationParameters
  {
    public const string Team = "NavigationParameterTeam";
    public const string Zone = "NavigationParameterZone";
    public const string Time = "NavigationParameterTime";
  }
}
