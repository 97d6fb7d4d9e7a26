using System;
using System.Globalization;

namespace RENTELIO.Types.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Date and time to the second, with no character that a file name may not hold; for example
        /// 2024-03-09 14:05:30 gives 20240309_140530.
        /// </summary>
        public static string ToRENTELIOFileNameFormat(this DateTime date)
        {
            return date.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
        }
    }
}
