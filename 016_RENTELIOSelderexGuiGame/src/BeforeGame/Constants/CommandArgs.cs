/*
 * Command parameter strings that pick the before-game page to open: home team, guest team, game
 * officials or the accumulated view.
 */
namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Constants
{
    public static class CommandArgs
    {
        public const string NavigateHomeTeam = "NavigateHomeTeam";
        public const string NavigateGuestTeam = "NavigateGuestTeam";
        public const string NavigateGameOfficials = "NavigateGameOfficials";
        public const string NavigateGameAccumulated = "NavigateGameAccumulated";
    }
}
