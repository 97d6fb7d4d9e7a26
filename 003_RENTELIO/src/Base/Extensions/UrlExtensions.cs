/*
 * Turns free text into a lower-case ASCII slug of letters, digits and single dashes, with an
 * optional length limit. UrlFriendly decomposes accented characters so their marks can be dropped,
 * and it passes letters above 127 that remain to RemapInternationalCharToAscii for an ASCII
 * spelling.
 */
using System;
using System.Globalization;
using System.Text;

namespace RENTELIO.Base.Extensions
{
    public static class UrlExtensions
    {

        public static string UrlFriendly(this string text, int maxLength = 0)
        {
            // Return empty value if text is null
            if (text == null) return "";

            // FormD splits letters such as "å" into a base letter and a combining mark. The mark's
            // category is not handled in the switch, so it is dropped: "Åsa & Björn" gives
            // "asa-bjorn".
            var normalizedString = text.ToLowerInvariant().Normalize(NormalizationForm.FormD);
            const char dash = '-';
            var stringBuilder = new StringBuilder();

            var length = normalizedString.Length;
            bool prevdash = false;
            int trueLength = 0;
            for (var i = 0; i < length; ++i)
            {
                var c = normalizedString[i];
                switch (CharUnicodeInfo.GetUnicodeCategory(c))
                {
                    case UnicodeCategory.LowercaseLetter:
                    case UnicodeCategory.UppercaseLetter:
                    case UnicodeCategory.DecimalDigitNumber:
                        // Letters that have no decomposition, such as "ø", "ł" or "ß", are still
                        // above 127 here and are remapped. A letter the remap does not know
                        // becomes an empty string and disappears.
                        if (c < 128)
                            stringBuilder.Append(c);
                        else
                            stringBuilder.Append(RemapInternationalCharToAscii(c));
                        prevdash = false;
                        trueLength = stringBuilder.Length;
                        break;
                    case UnicodeCategory.SpaceSeparator:
                    case UnicodeCategory.ConnectorPunctuation:
                    case UnicodeCategory.DashPunctuation:
                    case UnicodeCategory.OtherPunctuation:
                    case UnicodeCategory.MathSymbol:
                        // Runs of spaces and punctuation collapse into one dash, so "Hello,
                        // World!" gives "hello-world-" before the trim. Any character outside the
                        // listed categories, such as brackets, is dropped without a dash.
                        if(!prevdash)
                        { 
                            stringBuilder.Append(dash);
                            prevdash = true;
                            trueLength = stringBuilder.Length;
                        }
                        break;
                }
                // trueLength is the builder length after the last append. The loop stops once it
                // reaches maxLength, and a maxLength of zero or less means no limit.
                if (maxLength > 0 && trueLength >= maxLength)
                    break;
            }
            // Leading and trailing dashes are trimmed. The Substring then keeps the result at
            // maxLength, because a remapped letter such as "ß" adds two characters at once and can
            // go past it.
            var ret = stringBuilder.ToString().Trim(new char[]{'-'});
            if (maxLength > 0 && ret.Length > maxLength)
               return ret.Substring(0, maxLength);
            return ret;
        }

        public static string RemapInternationalCharToAscii(char c)
        {
            // The character is lowered before the grouped lookups, so upper-case forms of those
            // letters also map. The single-character checks further down compare the original
            // character.
            var s = c.ToString().ToLowerInvariant();
            if ("àåáâäãåą".Contains(s))
            {
                return "a";
            }
            if ("èéêëę".Contains(s))
            {
                return "e";
            }
            if ("ìíîïı".Contains(s))
            {
                return "i";
            }
            if ("òóôõöøőð".Contains(s))
            {
                return "o";
            }
            if ("ùúûüŭů".Contains(s))
            {
                return "u";
            }
            if ("çćčĉ".Contains(s))
            {
                return "c";
            }
            if ("żźž".Contains(s))
            {
                return "z";
            }
            if ("śşšŝ".Contains(s))
            {
                return "s";
            }
            if ("ñń".Contains(s))
            {
                return "n";
            }
            if ("ýÿ".Contains(s))
            {
                return "y";
            }
            if ("ğĝ".Contains(s))
            {
                return "g";
            }
            if (c == 'ř')
            {
                return "r";
            }
            if (c == 'ł')
            {
                return "l";
            }
            if (c == 'đ')
            {
                return "d";
            }
            if (c == 'ß')
            {
                return "ss";
            }
            if (c == 'þ')
            {
                return "th";
            }
            if (c == 'ĥ')
            {
                return "h";
            }
            if (c == 'ĵ')
            {
                return "j";
            }
            // An unknown character maps to an empty string, so UrlFriendly drops it.
            return "";
        }
    }
}
