/*
 * Numbers the two team fee types, Entry at 1 and Insurance at 2.
 */
namespace RENTELIO.Base.Enums
{
    public static class TournamentTeamEnums
    {
        public enum TournamentTeamFeeType
        {
            Entry = 1,
            Insurance = 2
        };
    }
}
