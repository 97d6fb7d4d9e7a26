/*
 * Role ids for persons; the paymaster role has id 4.
 */
namespace RENTELIO.Types.Constants
{
    public static class PersonConstants
    {
        public static class Role
        {
            public const int RolePaymasterId = 4;
        }
    }
}
