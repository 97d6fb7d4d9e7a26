/*
 * Command parameter strings that identify the main menu entries: before game, during game,
 * intermission, reports and settings.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants.CommandArgs
{
    public static class MainMenu
    {
        public const string BeforeGame = "BeforeGameMenuItem";
        public const string DuringGame = "DuringGameMenuItem";
        public const string Intermission = "IntermissionMenuItem";
        public const string Reports = "ReportsMenuItem";
        public const string Settings = "SettingsMenuItem";
    }
}
