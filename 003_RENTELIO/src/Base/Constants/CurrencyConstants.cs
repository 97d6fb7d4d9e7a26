/*
 * Holds two three-letter currency code string constants, SEK and EUR.
 */
namespace RENTELIO.Base.Constants;

public static class CurrencyConstants
{
    public const string Sek = "SEK";
    public const string Eur = "EUR";
}
