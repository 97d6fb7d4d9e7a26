/*
 * Holds the three-letter country code constant for Sweden.
 */
namespace RENTELIO.Base.Constants;

public static class Country
{
    public const string CountryCodeSweden = "SWE";
}
