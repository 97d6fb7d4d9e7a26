/*
 * Numbers player and team streak types implicitly from 1, so Shutout is 4 and WinningOT is 5.
 */
namespace RENTELIO.Base.Enums
{
    public static class StatisticEnums
    {
        public enum PlayerStreakTypeEnum
        {
            Point = 1,
            Goal,
            Assist,
            Shutout
        };

        public enum TeamStreakTypeEnum
        {
            Lost = 1,
            NoWinning,
            Undefeated,
            Winning,
            WinningOT
        };
    }
}
