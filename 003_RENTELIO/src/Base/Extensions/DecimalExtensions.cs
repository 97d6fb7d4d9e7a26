using System;
using System.Globalization;

namespace RENTELIO.Base.Extensions
{
    public static class DecimalExtensions
    {
        public static decimal ToRoundedAmount(this decimal? amount)
        {
            if (amount.HasValue)
            {
                return amount.Value.ToRoundedAmount();
            }

            return decimal.Zero;
        }

        public static decimal ToRoundedAmount(this decimal amount)
        {
            return Decimal.Round(amount, 2);
        }

        public static decimal? ParseDecimal(this string decimalString)
        {
            if (decimalString == null)
            {
                return null;
            }

            decimal x = 0;
            // Commas become dots and the invariant culture parses, so a comma or a dot is the
            // decimal separator on any machine; a leading sign is allowed, a thousands separator
            // is not.
            decimalString = decimalString.Replace(',', '.');
            var culture = CultureInfo.InvariantCulture;

            if (!decimal.TryParse(decimalString, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, culture, out x))
            {
                return null;
            }

            return x;
        }
    }
}
