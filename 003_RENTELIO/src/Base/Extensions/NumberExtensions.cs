/*
 * Formats decimal amounts with whole-unit rounding and a currency pattern, and packs a game number
 * and a group number into one integer that can be unpacked again. ToRentelioAmount formats the
 * number first and only looks up a currency template through ToAmountFormat when a currency code
 * is given.
 */
namespace RENTELIO.Base.Extensions
{
    public static class NumberExtensions
    {
        private const string RentelioAmountFormat = "N0";
        private static string ToAmountFormat(this string currencyCode)
        {
            // Returns a format string in which {0} is the formatted amount and {1} is the currency
            // code. SEK and EUR get their own patterns, and any other code is put in front of the
            // amount, as in "USD 1,234".
            switch (currencyCode)
            {
                case null:
                    return "{0}";
                case "":
                    return "{0}";
                case "SEK":
                    return "{0} kr";
                case "EUR":
                    return "€{0}";
                default:
                    return "{1} {0}";
            }
        }

        public static string ToRentelioAmount(this decimal amount, string currencyCode = null)
        {
            // "N0" rounds to whole units and uses the current culture's group separator, so 1234m
            // with "SEK" gives "1,234 kr" under an English culture.
            var formattetAmount = amount.ToString(RentelioAmountFormat);
            return currencyCode == null ? formattetAmount : string.Format(currencyCode.ToAmountFormat(), formattetAmount, currencyCode);
        }

        public static int ToRentelioGameNumber(this int number, int groupnumber)
        {
            // Group 3 and number 12 give 3012. ToRentelioShortGamenumber gets the number back only
            // while it stays between 0 and 999.
            return groupnumber*1000+number;
        }

        /// <summary>
        /// Reverses ToRentelioGameNumber: 3012 gives 12.
        /// </summary>
        public static int ToRentelioShortGamenumber(this int gamenumber)
        {
            return gamenumber % 1000;
        }
    }

}
