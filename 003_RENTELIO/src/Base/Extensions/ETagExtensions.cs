/*
 * Converts DateTime to and from a 14-digit yyyyMMddHHmmss timestamp and a tick-count ETag, either
 * quoted or bare. The parse methods return null when parsing fails. ParseETag strips every double
 * quote so both ETag forms parse; it needs a non-null string, and the rebuilt DateTime has
 * Unspecified kind.
 */
using System;
using System.Globalization;

namespace RENTELIO.Base.Extensions
{
    public static class ETagExtensions
    {
        public static string ToTimestamp(this DateTime d)
        {
            return d.ToString("yyyyMMddHHmmss");
        }

        public static DateTime? ParseTimestamp(this string s)
        {
            DateTime d;
            if (DateTime.TryParseExact(s, "yyyyMMddHHmmss", CultureInfo.CurrentCulture.DateTimeFormat, DateTimeStyles.None, out d))
            {
                return d;
            }

            return null;
        }

        public static string ToETag(this DateTime d)
        {
            return $"\"{d.Ticks}\"";
        }

        public static string ToETagFormat(this DateTime d)
        {
            return $"{d.Ticks}";
        }

        public static DateTime? ParseETag(this string s)
        {
            long t;
            if (long.TryParse(s.Replace("\"", ""), out t))
            {
                return new DateTime(t);
            }

            return null;
        }
    }
}
