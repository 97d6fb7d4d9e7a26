using System;
using System.Globalization;

namespace RENTELIO.Types.Extensions
{
    /// <summary>
    /// Reads back the date and time texts of a game file's GameInformation (GameDate
    /// "yyyy-MM-dd", GameTime "HH:mm:ss", as 024 GameInformation reads them). A text in another
    /// form throws FormatException.
    /// </summary>
    public static class DateParseExtensions
    {
        public static DateTime ParseRENTELIODateFormat(this string date)
        {
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The time of day on today's date.
        /// </summary>
        public static DateTime ParseRENTELIOLongTime(this string time)
        {
            return DateTime.ParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
