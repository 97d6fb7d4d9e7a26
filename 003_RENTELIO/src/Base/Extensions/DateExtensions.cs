/*
 * Formats dates, times and time spans into fixed patterns, computes week numbers and week dates,
 * and derives ages and yyMMdd-based birth strings. The nullable DateTime formatters return an
 * empty string for null, and the non-nullable ones delegate to them; the nullable TimeSpan
 * formatter returns null instead. There are two week schemes. GetIso8601WeekOfYear uses the
 * invariant calendar, while WeekNumber uses its own day-offset table. WeekDates takes WeekNumber's
 * result to DatesOfWeek, which builds the week from the Monday that SetStartDate returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RENTELIO.Base.Extensions
{
    public static class DateExtensions
    {
        private static CultureInfo SwedishCulture = new CultureInfo("sv-SE");

        private const string SwedishCultureName = "sv-SE";

        /// <summary>
        /// Two-digit year, month and day, so 1990-05-17 formats as 900517.
        /// </summary>
        public const string SwedishPNRFormat = "yyMMdd";

        private const string RENTELIOTimeFormat = "HH:mm";

        private const string RENTELIODateFormat = "yyyy-MM-dd";

        private const string RENTELIODateTimeFormat = "yyyy-MM-dd HH:mm";

        private const string RENTELIOLongDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        private const string RENTELIOLongTimeFormat = "HH:mm:ss";

        public static string ToRENTELIOTimeFormat(this DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.ToString(RENTELIOTimeFormat);
        }

        public static string ToRENTELIODateFormat(this DateTime date)
        {
            return ToRENTELIODateFormat((DateTime?)date);
        }

        public static string ToRENTELIODateFormat(this DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.ToString(RENTELIODateFormat);
        }

        public static string ToRENTELIODateTimeFormat(this DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.ToString(RENTELIODateTimeFormat);
        }

        public static string ToRENTELIODateTimeFormat(this DateTime date)
        {
            return ToRENTELIODateTimeFormat((DateTime?)date);
        }

        public static string ToRENTELIOTimeFormat(this DateTime date)
        {
            return ToRENTELIOTimeFormat((DateTime?)date);
        }

        public static string ToRENTELIOTimeFormat(this TimeSpan? date)
        {
            if (!date.HasValue)
            {
                return null;
            }

            return ToRENTELIOTimeFormat(date.Value);
        }

        public static string ToRENTELIOTimeFormat(this TimeSpan date)
        {
            // Adding the span to today's midnight lets HH:mm format it. 90 minutes prints 01:30,
            // and a span of a day or more wraps, so 25 hours prints 01:00.
            return ToRENTELIOTimeFormat(DateTime.Today.Add(date));
        }

        public static string ToRENTELIOLongTimeFormat(this DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.ToString(RENTELIOLongTimeFormat);
        }

        public static string ToRENTELIOLongDateTimeFormat(this DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            return date.Value.ToString(RENTELIOLongDateTimeFormat);
        }

        public static string ToRENTELIOLongDateTimeFormat(this DateTime date)
        {
            return ToRENTELIOLongDateTimeFormat((DateTime?)date);
        }

        public static string ToRENTELIOLongTimeFormat(this DateTime date)
        {
            return ToRENTELIOLongTimeFormat((DateTime?)date);
        }

        public static int GetIso8601WeekOfYear(this DateTime time)
        {
            // Seriously cheat.  If its Monday, Tuesday or Wednesday, then it'll 
            // be the same week# as whatever Thursday, Friday or Saturday are,
            // and we always get those right
            DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
            // For example, Monday 2024-12-30 moves to Thursday 2025-01-02, which the
            // first-four-day rule puts in week 1.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                time = time.AddDays(3);
            }

            // Return the week of our adjusted day
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Returns 52 or 53 by stepping back from 31 December past the days that fall in the next
        /// year's week 1. For 2024, the 30th and 31st are week 1, so the loop stops on Sunday the
        /// 29th, which is week 52.
        /// </summary>
        public static int GetWeeksInGivenYear(this DateTime from)
        {
            var year = from.Year;
            var date = new DateTime(year, 12, 31);
            var week = date.GetIso8601WeekOfYear();

            while (week == 1)
            {
                date = date.AddDays(-1);
                week = date.GetIso8601WeekOfYear();
            }

            return week;
        }

        /// <summary>
        /// Returns yyMMdd alone when birthnumber.IsNullOrWhiteSpace() is true; otherwise it returns
        /// yyMMdd, a hyphen and birthnumber as given.
        /// </summary>
        public static string ToSwedishPNR(this DateTime input, string birthnumber)
        {
            if (birthnumber.IsNullOrWhiteSpace())
            {
                return input.ToString(SwedishPNRFormat);
            }

            return string.Format("{0}-{1}", input.ToString(SwedishPNRFormat), birthnumber);
        }

        public static int WeekNumber(this DateTime fromDate)
        {
            // Subtracting the day and then the month, each less one, lands on 1 January of the
            // same year.
            var firstDayOfYear = fromDate.AddDays(fromDate.Day * -1 + 1).AddMonths(fromDate.Month * -1 + 1);
            var nextyear = firstDayOfYear.AddYears(1);
            var lastDayOfCurrentYear = nextyear.AddDays(-1);
            // Indexed by the DayOfWeek of 1 January, with Sunday as 0. The offset makes the
            // division by 7 give 1 for the first days when 1 January falls Monday to Thursday, and
            // 0 otherwise. For 2025, 1 January is a Wednesday, so the offset is 9: 1 January gives
            // (0 + 9) / 7 = 1 and Monday 6 January gives (5 + 9) / 7 = 2.
            var firstDayOfWeek = new[] { 6, 7, 8, 9, 10, 4, 5 };
            var weekNumber = ((fromDate.Subtract(firstDayOfYear).Days + firstDayOfWeek[(int)firstDayOfYear.DayOfWeek]) / 7);

            switch (weekNumber)
            {
                // Days before week 1 belong to the previous year's last week, so the method
                // recurses on 31 December. For 2021, 1 January gives 0 and 31 December 2020 gives
                // 53.
                case 0:
                    return WeekNumber(firstDayOfYear.AddDays(-1));
                // Week 53 is kept only when 31 December falls Thursday to Saturday. Otherwise the
                // date lies in the next year's week 1, as with Tuesday 31 December 2024.
                case 53:
                    return (int)lastDayOfCurrentYear.DayOfWeek < 4 ? 1 : weekNumber;
                default:
                    return weekNumber;
            }
        }

        public static List<DateTime> WeekDates(this DateTime fromDate)
        {
            var currentWeekNumber = fromDate.WeekNumber();

            // A late December date in week 1 must take its dates from the next year's week 1.
            if (fromDate.Month == 12 && currentWeekNumber == 1)
            {
                return DatesOfWeek(currentWeekNumber, fromDate.Year + 1).OrderBy(x => x).ToList();
            }

            // An early January date in week 52 or 53 belongs to the previous year's last week.
            if (fromDate.Month == 1 && currentWeekNumber >= 52)
            {
                return DatesOfWeek(currentWeekNumber, fromDate.Year - 1).OrderBy(x => x).ToList();
            }

            return DatesOfWeek(currentWeekNumber, fromDate.Year).OrderBy(x => x).ToList();
        }

        public static List<DateTime> DatesOfWeek(this int weekNumber)
        {
            return DatesOfWeek(weekNumber, DateTime.Now.Year);
        }

        public static int CalculateAge(this DateTime birthDate)
        {
            return CalculateAge(birthDate, DateTime.Now);
        }

        public static int CalculateAge(this DateTime birthDate, DateTime now)
        {
            // Starts from the year difference and subtracts one if the birthday has not yet come
            // this year. Someone born 2000-06-15 is 23 on 2024-06-14 and 24 on 2024-06-15; a 29
            // February birthday counts from 1 March in non-leap years.
            var age = now.Year - birthDate.Year;

            if (now.Month < birthDate.Month || (now.Month == birthDate.Month && now.Day < birthDate.Day))
            {
                age--;
            }

            return age;
        }

        public static List<DateTime> DatesOfWeek(this int weekNumber, int year)
        {
            var date = SetStartDate(DateTime.Now, weekNumber, year);

            var currentDayOfWeek = (int)date.DayOfWeek;

            var sunday = date.AddDays(-currentDayOfWeek);
            var monday = sunday.AddDays(1);

            // For a Sunday, stepping back DayOfWeek days stays on that Sunday, so Monday is moved
            // back seven days; this treats Sunday as the last day of its week.
            if (currentDayOfWeek == 0)
            {
                monday = monday.AddDays(-7);
            }

            return Enumerable.Range(0, 7).Select(days => monday.AddDays(days)).ToList();
        }

        public static DateTime SetEndDate(this DateTime dt, int week, int year, string culture = SwedishCultureName)
        {
            var firstMonday = new DateTime(year, 1, 1);

            while (firstMonday.DayOfWeek != DayOfWeek.Thursday)
            {
                firstMonday = firstMonday.AddDays(1);
            }

            var firstThursday = firstMonday.AddDays(-3);

            // The week's Monday from the same calculation as SetStartDate, plus six days, which is
            // its Sunday.
            return firstThursday.AddDays((7 * (week - 1))).AddDays(6);
        }

        public static DateTime SetStartDate(this DateTime dt, int week, int year, string culture = SwedishCultureName)
        {
            var firstMonday = new DateTime(year, 1, 1);

            // The loop stops on the year's first Thursday, whose week is week 1, so three days
            // earlier is that week's Monday, possibly in the previous December. For 2025, Thursday
            // 2 January gives Monday 30 December 2024, and week 2 starts on 6 January.
            while (firstMonday.DayOfWeek != DayOfWeek.Thursday)
            {
                firstMonday = firstMonday.AddDays(1);
            }

            var firstThursday = firstMonday.AddDays(-3);

            return firstThursday.AddDays((7 * (week - 1)));
        }

        public static DateTime SetStartDate(this DateTime dt, int weeknumber, string culture = SwedishCultureName)
        {
            // Uses dt only for its year.
            return SetStartDate(dt, weeknumber, dt.Year, culture);
        }

        public static DateTime SetEndDate(this DateTime dt, int weeknumber, string culture = SwedishCultureName)
        {
            return SetEndDate(dt, weeknumber, dt.Year, culture);
        }

        public static bool HasValueAndGreaterThanToday(this DateTime? dt)
        {
            if (!dt.HasValue)
            {
                return false;
            }

            // Compares against today's midnight, so any time today counts as true; null gives
            // false.
            return dt.Value >= DateTime.Today;
        }
    }
}
