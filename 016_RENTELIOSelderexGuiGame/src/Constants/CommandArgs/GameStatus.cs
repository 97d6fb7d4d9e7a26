/*
 * Command parameter strings for the game's states, from not started through ready, in progress and
 * finished to official.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants.CommandArgs
{
    public static class GameStatus
    {
        public const string NotStarted = "GameNotStarted";
        public const string Ready = "GameReady";
        public const string InProgress = "GameInProgress";
        public const string Finished = "GameFinished";
        public const string Official = "GameOfficial";
    }
}
