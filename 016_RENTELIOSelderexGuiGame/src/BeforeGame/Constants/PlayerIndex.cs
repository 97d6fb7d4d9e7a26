/*
 * Slot indices of a 26-entry line-up: goalkeepers at 0 and 1, the twenty line players at 2 to 21
 * and the extras at 22 to 25, with the enums repeating these numbers.
 */
namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Constants
{
    public static class PlayerIndex
    {
        public const int FirstGK = 0;
        public const int LastGK = 1;
        public const int FirstExtraPlayer = 22;
        public const int LastExtraPlayer = 25;
        public const int FirstPlayer = 2;
        public const int LastPlayer = 21;

        public enum GoalKeepers
        {
            GK1 = 0,
            GK2 = 1
        }

        public enum ExtraPlayers
        {
            Extra1 = 22,
            Extra2 = 23,
            Extra3 = 24,
            Extra4 = 25
        }
    }
}
