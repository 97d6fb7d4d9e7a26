/*
 * Three-letter country codes, one negated by a leading '!', plus a two-letter continent code.
 */
namespace RENTELIO.Types.Constants
{
    public static class CountryConstants
    {
        public const string CountryCodeSweden = "SWE";
        public const string CountryCodeALB = "ALB";
        public const string CountryCodeNotSweden = "!SWE";
        public const string ContinentCodeEuropa = "EU";
    }
}
