/*
 * Toggles a referee sort between Sort1 and Sort2.
 */
namespace RENTELIO.Base.Enums
{
    public static class RefereeEnumsExtensions
    {
        public static RefereeEnums.Sort GetOther(this RefereeEnums.Sort sort)
        {
            // Any value other than Sort1 maps to Sort1.
            return sort != RefereeEnums.Sort.Sort1 ? RefereeEnums.Sort.Sort1 : RefereeEnums.Sort.Sort2;
        }
    }
}
