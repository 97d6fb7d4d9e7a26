/*
 * Converts integers and other numbers into display text and small helper values. It covers minutes
 * shown as hours and minutes, ordinals, percentages, hour:minute strings, fixed-decimal text and
 * English number words, and it also joins lists, divides without throwing and builds integer
 * ranges. Most methods are independent one-step conversions. FormatAsHourMinutes and
 * ToDecimalDisplayPoint have nullable overloads that return an empty string for null and otherwise
 * call the non-nullable form. ToRENTELIOLongTimeFormat hands its formatting to a DateTime overload
 * of the same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace RENTELIO.Base.Extensions
{
    public static class IntExtensions
    {
        private const string SwedishCultureName = "sv-SE";
        private const string HourMinuteFormat = "{0}h {1}m";
        private const string HourFormat = "{0}h";
        private const string MinuteFormat = "{0}m";
        private const string CommaSpace = ", ";
        public static string FormatAsHourMinutes(this int? i)
        {
            return !i.HasValue ? string.Empty : FormatAsHourMinutes(i.Value);
        }
        public static string FormatAsHourMinutes(this int i)
        {
            // Whole days are counted into the hours, so 1500 minutes (1 day 1 h) gives "25h".
            var time = TimeSpan.FromMinutes(i);
            var hours = (int)time.TotalHours;

            // Picks the shortest form that shows every non-zero part: 90 gives "1h 30m", 45 gives
            // "45m" and 120 gives "2h".
            if (time.Minutes > 0 && hours > 0)
                return string.Format(HourMinuteFormat, hours, time.Minutes);
            if (time.Minutes > 0)
                return string.Format(MinuteFormat,  time.Minutes);
            if (hours > 0)
                return string.Format(HourFormat, hours);

            // Zero and negative input land here, because their hours and minutes are not
            // positive.
            return "-";
        }

        public static string AsCommaSeparatedString(this IList<int> list)
        {
            var builder = new StringBuilder();
            var first = true;

            // Puts ", " before every item except the first, so [1, 2, 3] gives "1, 2, 3" and an
            // empty list gives an empty string.
            foreach (var s in list)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    builder.Append(CommaSpace);
                }
                builder.Append(s);
            }

            return builder.ToString();
        }

        private static string getNumberAppendText(int number)
        {
            // Above 20 only the last digit decides the suffix, so 22 gives "nd" and 23 gives "rd".
            // From 4 to 20 the switch falls to "th", which keeps 11, 12 and 13 as "11th", "12th"
            // and "13th".
            if (number > 20)
                number %= 10;

            switch (number)
            {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }
        public static string ToNumberText(this int number)
        {
            return $"{number}{getNumberAppendText(number)}";
        }
        public static string ToRENTELIOLongTimeFormat(this int seconds, bool withseparator = true)
        {
            try
            {
                // Turns the seconds into a DateTime that many seconds after midnight of 1 January
                // of year 1. The DateTime overload then formats it.
                var timespan = new TimeSpan(0, 0, seconds);
                return new DateTime(timespan.Ticks).ToRENTELIOLongTimeFormat();
            }
            catch
            {
            }
            // A negative count of seconds gives negative ticks, which DateTime rejects. The empty
            // catch turns that, and any failure in the formatting call, into null.
            return null;
        }
        public static double ToPercent(this int value, int total)
        {
            // A zero total returns 0 instead of dividing. Otherwise 25 of 200 gives 12.5.
            if (total == 0) return 0.0;
            return (((double)value / (double)total) * 100);
        }
        public static string ToPimUnEvenDisplay(this int value)
        {
            // Integer division and remainder split the minutes, so 125 gives "2:05" and 120 gives
            // just "2".
            var asHours = value / 60;
            var rest = value % 60;
            if (rest == 0)
            {
                return asHours.ToString();
            }

            return $"{asHours}:{rest:00}";
        }
        public static string ToPercentDisplay(this double val, bool fractions = true)
        {
            if (fractions)
            {
                // Math.Round rounds midpoints to even, and the result is formatted in the current
                // culture: 33.333 gives "33.33", and 2.5 with fractions off gives "2".
                return $"{Math.Round(val, 2):0.00}";
            }

            return $"{Math.Round(val, 0):0}";
        }

        /// <summary>
        /// Used by ToDecimalDisplayPoint so the decimal separator is always a point, whatever the
        /// machine's culture is.
        /// </summary>
        private static CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
        public static int TryDivide(this int numerator, int denominator)
        {
            // Checks for a zero denominator before dividing, so 5 / 0 returns 0 instead of
            // throwing.
            if (numerator == 0 || denominator == 0)
                return 0;
            try
            {
                // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. The
                // catch returns 0 for int.MinValue / -1, which overflows.
                return numerator / denominator;
            }
            catch
            {
                return 0;
            }
        }
        public static string ToDecimalDisplayPoint(this double val, int decimals = 2)
        {
            // Only 0 to 3 decimals are handled, and any other count throws
            // NotImplementedException. The value is rounded with Math.Round and then padded, so
            // 2.5 with 2 decimals gives "2.50".
            switch (decimals)
            {
                case 0:
                    return string.Format(InvariantCulture,"{0:0}", Math.Round(val, 0));
                case 1:
                    return string.Format(InvariantCulture,"{0:0.0}", Math.Round(val, 1));
                case 2:
                    return string.Format(InvariantCulture,"{0:0.00}", Math.Round(val, 2));
                case 3:
                    return string.Format(InvariantCulture,"{0:0.000}", Math.Round(val, 3));
                default:
                    throw new NotImplementedException();
            }
        }
        public static string ToDecimalDisplayPoint(this decimal val, int decimals = 2)
        {
            switch (decimals)
            {
                // Decimal rounding here is exact and goes to even at midpoints, so 2.345m with 2
                // decimals gives "2.34".
                case 0:
                    return string.Format(InvariantCulture, "{0:0}", Math.Round(val, 0));
                case 1:
                    return string.Format(InvariantCulture, "{0:0.0}", Math.Round(val, 1));
                case 2:
                    return string.Format(InvariantCulture, "{0:0.00}", Math.Round(val, 2));
                case 3:
                    return string.Format(InvariantCulture, "{0:0.000}", Math.Round(val, 3));
                default:
                    throw new NotImplementedException();
            }
        }
        public static string ToDecimalDisplayPoint(this decimal? val, int decimals = 2)
        {
            if (!val.HasValue)
                return string.Empty;

            return ToDecimalDisplayPoint(val.Value, decimals);
        }
        public static List<int> Range(this int from, int to)
        {
            // The end is exclusive: 3.Range(6) gives [3, 4, 5]. If to is smaller than from, the
            // count is negative and Enumerable.Range throws ArgumentOutOfRangeException.
            return Enumerable.Range(from, to - from).ToList();
        }
        public static List<int> Range(this int to)
        {
            // Counts from 1 up to and including the value: 3 gives [1, 2, 3], and 0 gives an empty
            // list.
            return Enumerable.Range(1, to).ToList();
        }

        public static string ToCharacters(this int number)
        {
            // Only 1 to 6 have words. Any other number throws NotImplementedException with the
            // number in the message.
            switch (number)
            {
                case 1:
                    return "One";
                case 2:
                    return "Two";
                case 3:
                    return "Three";
                case 4:
                    return "Four";
                case 5:
                    return "Five";
                case 6:
                    return "Six";
                default:
                    throw new NotImplementedException($"Number {number}");
            }
        }
    }
}
