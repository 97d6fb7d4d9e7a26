/*
 * Fixed user group ids for result users, club users, game changes, referee admins, players,
 * coaches, team leaders and international transfers; the values are ids with no ordering.
 */
namespace RENTELIO.Types.Constants {
    public static class UserGroupConstants {
        public const int UserGroupIdResultUser = 12;
        public const int UserGroupIdClubUser = 5;
        public const int UserGroupIdClubGameChange = 83;
        public const int UserGroupIdRefereeAdmin = 28;
        public const int UserGroupIdPlayer = 73;
        public const int UserGroupIdCoach = 74;
        public const int UserGroupIdTeamLeader = 88;
        public const int UserGroupInternationalTransfer = 76;
    }
}
