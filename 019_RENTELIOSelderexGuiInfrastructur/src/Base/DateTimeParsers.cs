using System;
using System.Globalization;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    /// <summary>
    /// Parsers for typed date and time text (date pickers): the culture's forms and the short
    /// forms without separators. result is left unchanged when the text does not parse.
    /// </summary>
    public static class DateTimeParsers
    {
        private static readonly string[] DateFormats = { "yyyyMMdd", "yyMMdd", "yyyy-MM-dd", "yy-MM-dd", "d.M.yyyy", "d.M.yy", "d/M/yyyy", "d/M/yy", "MMdd", "M-d", "d.M", "d/M" };
        private static readonly string[] TimeFormats = { "HHmm", "Hmm", "H:mm", "H.mm", "H:mm:ss", "H" };

        public static bool ParseDate(string text, ref DateTime? result)
        {
            DateTime d;
            if (parse(text, DateFormats, out d))
            {
                result = d.Date;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The time is given on today's date.
        /// </summary>
        public static bool ParseTime(string text, ref DateTime? result)
        {
            DateTime t;
            if (text != null && DateTime.TryParseExact(text.Trim(), TimeFormats, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out t))
            {
                result = DateTime.Today.Add(t.TimeOfDay);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A date, or a date and a time separated by a space.
        /// </summary>
        public static bool ParseDateTime(string text, ref DateTime? result)
        {
            if (text == null)
            {
                return false;
            }
            DateTime d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                result = d;
                return true;
            }
            string[] parts = text.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            DateTime? date = null;
            DateTime? time = null;
            if (parts.Length == 0 || !ParseDate(parts[0], ref date))
            {
                return false;
            }
            if (parts.Length == 2 && !ParseTime(parts[1], ref time))
            {
                return false;
            }
            result = time.HasValue ? date.Value.Add(time.Value.TimeOfDay) : date;
            return true;
        }

        private static bool parse(string text, string[] formats, out DateTime value)
        {
            value = default(DateTime);
            if (text == null)
            {
                return false;
            }
            return DateTime.TryParseExact(text.Trim(), formats, CultureInfo.CurrentCulture, DateTimeStyles.None, out value)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value);
        }
    }
}
