/*
 * Shared keys for the navigation parameters that carry the selected menu item id and the selected
 * team id.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants
{
    public static class Common
    {
        public static class NavigationParameters
        {
            public const string SelectedMenuItemId = "SelectedMenuItemId";
            public const string SelectedTeamId = "SelectedTeamId";
        }
    }
}
