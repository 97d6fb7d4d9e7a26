/*
 * Disciplinary settings: a 30-day appeal limit, a placeholder email, a login-name suffix and a
 * role id.
 */
namespace RENTELIO.Types.Constants
{
    public static class Disciplinary
    {
        public const int DiscplinaryNeedLeaveToAppealDays = 30;
        public const string MissingUserEmail = "saknas@org.example";
        public const string DisciplinaryUserLoginNameEnding = "_saknas";
        public const int DisciplinaryRoleId = 25;
    }
}
