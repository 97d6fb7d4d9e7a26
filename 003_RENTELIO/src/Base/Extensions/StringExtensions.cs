/*
 * Cleans and checks user-entered text: it filters characters through StrKeep with fixed character
 * sets, normalizes Swedish mobile numbers and names, joins values with commas up to a length
 * limit, and tests emails, integers and the Sweden country code. The public generic
 * ToCommaSeparatedString turns items into strings and hands them to a private string overload that
 * does the joining and truncation.
 */
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System;
using Impleo.Base.Messages;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace RENTELIO.Base.Extensions
{
    public static class StringExtensions
    {
        private const string ValidEmailPattern = @"^[^@\s]+@[^@\s]+(\.[^@\s]+)+$";
        private const string KeepNumbers = "1234567890";
        private const string KeepNumbersAndDash = "1234567890-";
        private const string KeepStandardSwedish = "abcdefghijklmnopqrstuvwxyzåäöABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ";
        private const string KeepStandardSwedishPlusSpace = "abcdefghijklmnopqrstuvwxyzåäö ABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ";

        private const string CommaSpace = ", ";

        public static string StrKeepNumbers(this string input)
        {
            return input.StrKeep(KeepNumbers);
        }
        public static string ToCardSkipperMobileFormat(this string phone, bool throwEx = false)
        {
            // The length is checked on the raw input before any characters are stripped, so
            // "+4612" is rejected as too short. A null phone throws here.
            if(phone.Length < 6)
            {
                if (throwEx)
                    throw new MessageException("Mobilnumret \"{0}\" är för kort", phone);
                return string.Empty;
            }
            // The country prefix is replaced before non-digits are removed, so "+46701234567"
            // becomes "0701234567". "701234567" has no leading zero, so one is inserted, which
            // gives the same result.
            phone = phone.Replace("+46", "0");
            phone = phone.StrKeepNumbers();
            if (phone[0] != '0')
            {
                phone =  phone.Insert(0, "0");
            }
            return phone;
        }
        public static string ToMobileFormat(this string phone, bool throwEx = false)
        {
            return phone.ToCardSkipperMobileFormat(throwEx);
        }

        public static string StrKeepStandardSwedish(this string input)
        {
            return input.StrKeep(KeepStandardSwedish);
        }

        public static string StrKeepNumbersAndDash(this string input)
        {
            return input.StrKeep(KeepNumbersAndDash);
        }

        public static string StrKeepStandardSwedishPlusNumbers(this string input)
        {
            return input.StrKeep("abcdefghijklmnopqrstuvwxyzåäöABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ" + KeepNumbers);
        }

        public static string StrKeepStandardSwedishPlusNumbersAndDash(this string input)
        {
            return input.StrKeep("abcdefghijklmnopqrstuvwxyzåäöABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ" + KeepNumbersAndDash);
        }

        public static string StrKeepStandardSwedishPlusNumbersAndDashAndSpace(this string input)
        {
            return input.StrKeep("abcdefghijklmnopqrstuvwxyzåäöABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ" + KeepNumbersAndDash + " ");
        }


        public static string StrKeepStandardSwedishPlusSpace(this string input)
        {
            return input.StrKeep(KeepStandardSwedishPlusSpace);
        }

        public static string ToNameStandard(this string s, bool toTitleCase = false)
        {
            // Null input and input that is empty after trimming both return null, never an empty
            // string.
            if (s == null)
                return null;
            s = s.Trim();
            if (s == string.Empty)
                return null;

            if (toTitleCase)
            {
                // The text is lowered first because ToTitleCase leaves all-capital words
                // unchanged. This way "ANNA svensson" gives "Anna Svensson" in the current
                // culture.
                return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower());
            }

            return s;
        }
        public static string ToCommaSeparatedString<T>(this IEnumerable<T> list, int? maxlength = 50, bool sort = false)
        {
            if (list == null || list.Count() == 0)
                return string.Empty;

            // Each item is turned into text with ToString, so a null item throws. The public
            // overload's default limit of 50 applies unless the caller passes null.
            return list.Select(x => x.ToString()).ToCommaSeparatedString(maxlength, sort);
        }

        private static string ToCommaSeparatedString(this IEnumerable<string> strlist, int? maxlength = null, bool sort = false)
        {
            var builder = new StringBuilder();
            var names = sort ? strlist.OrderBy(x => x) : strlist;
            foreach (var workouters in names)
            {
                if (builder.Length > 0)
                {
                    builder.Append(CommaSpace);
                }
                builder.Append(workouters);
                // The limit is checked after each whole item is appended. The text is then cut to
                // the limit and "..." is added, so the result can be up to three characters longer
                // than maxlength. With a limit of 10, "Anna" and "Bertil" give "Anna, Bert...".
                if (maxlength.HasValue && builder.Length >= maxlength.Value)
                {
                    builder.Remove(maxlength.Value, builder.Length - maxlength.Value);
                    builder.Append("...");
                    break;
                }
            }
            return builder.ToString();
        }

        public static bool IsValidEmail(this string input)
        {
            // The regex runs first, and MailAddress parsing is a second check that rejects what
            // the pattern lets through. A null input throws ArgumentNullException from
            // Regex.IsMatch instead of returning false.
            if (!Regex.IsMatch(input, ValidEmailPattern))
                return false;

            try
            {
                var mail = new MailAddress(input);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsNumeric(this string s)
        {
            int intValue;
            // Only integers in int range pass, under the current culture: "1.5" and "99999999999"
            // give false, and null gives false.
            return int.TryParse(s, out intValue);
        }

        public static bool IsCountrySweden(this string input)
        {
            // The comparison is exact and case-sensitive, so "swe" gives false.
            return input == "SWE";
        }
    }

}
