/*
 * Fixed ids for an inactive-club entry and for the referee and NHL club groups.
 */
namespace RENTELIO.Types.Constants
{
    public static class ClubConstants
    {
        public const int IdForInactive = 1904;
    }

    public static class ClubGroup
    {
        public const int RefereeClubGroupId = 9637;
        public const int NHLClubGroupId = 10652;
    }
}
