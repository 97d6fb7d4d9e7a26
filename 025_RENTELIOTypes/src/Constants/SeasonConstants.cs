/*
 * Season ids where tournament setup and complete player registration data begin.
 */
namespace RENTELIO.Types.Constants
{
    public static class SeasonConstants
    {
        public const int FirstSeasonForTournamentSetup = 42;
        public const int FirstPlayerRegistrationCompleteData = 41;
    }
}
