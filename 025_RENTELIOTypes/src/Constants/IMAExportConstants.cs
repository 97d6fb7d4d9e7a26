/*
 * SQL parameter names for the IMA export, each carrying the '@' prefix used for named parameters,
 * so they must match the parameter names in the query text.
 */
namespace RENTELIO.Types.Constants
{
    public static class IMAExportConstants
    {
        public static class SQlParams
        {
            public const string SeasonId = "@SeasonId";
            public const string CurrentSeason = "@CurrentSeason";
            public const string DistrictId = "@DistrictId";
            public const string LastRun = "@LastRun";
            public const string OrgUnitOutputId = "@OrgUnitOutputId";
            public const string RoleTypeOutputId = "@RoleTypeOutputId";
        }
    }
}
