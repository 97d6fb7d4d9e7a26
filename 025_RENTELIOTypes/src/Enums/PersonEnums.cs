/*
 * Person roles with power-of-two values, so Referee | Coach gives 6.
 */
namespace RENTELIO.Types.Enums
{
    public static class PersonEnums
    {
        public enum Role
        {
            Person = 1,
            Referee = 2,
            Coach = 4,
            Player = 8,
            TeamLeader = 16
        }
    }

}
