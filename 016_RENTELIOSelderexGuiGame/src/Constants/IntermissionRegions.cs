namespace RENTELIO.Selderex.Gui.Game.Constants
{
    /// <summary>
    /// Prism region names of the shots and face-offs screen; they must match the names set in
    /// ShotsFOMainView.
    /// </summary>
    public static class IntermissionRegions
    {
        public const string ShotsFOHome = "IntermissionShotsFOHomeRegion";
        public const string ShotsFOGuest = "IntermissionShotsFOGuestRegion";
    }
}
