/*
 * Language code constants: two-letter codes plus the full sv-SE culture name.
 */
namespace RENTELIO.Base.Constants;
public static class LanguageConstants
{
    public const string LanguageCodeSweden = "sv";
    public const string LanguageCountry = "sv-SE";
    public const string LanguageCodeEnglish = "en";
    public const string LanguageCodeGerman = "de";
}
