/*
 * Converts game times between whole seconds and minute-second text, with the parsers returning
 * total seconds. Formatting uses total minutes, so 3725 seconds gives "62:05", or "6205" without
 * the separator. The parsers accept "mm:ss" split on the colon, exactly four characters "mmss"
 * after StrKeepNumbers, or a three-character "mss" form that defers to the four-character parser
 * when the input is longer.
 */
using System;
using System.Linq;

namespace RENTELIO.Base.Extensions
{
    public static class GameTimeExtensions
    {
        private const string MMSSSeparator = ":";
        private const string RENTELIOGameTimeStringFormat = "{0:00}{1}{2:00}";

        public static string ToRENTELIOGameTimeFormat(this int input, bool seperator = true)
        {
            try
            {
                var t = new TimeSpan(0, 0, input);
                int min = (int)t.TotalMinutes;
                int sec = t.Seconds;
                // A null separator formats as nothing, which is how the compact form drops the
                // colon.
                return string.Format(RENTELIOGameTimeStringFormat, min, seperator ? MMSSSeparator : null, sec);
            }
            catch
            {
            }

            return null;
        }

        public static int? ParseLongGameTimeFormat(this string value)
        {
            int minutes = 0;
            int seconds = 0;

            try
            {
                // Null input, non-numeric parts and fewer than two parts all end in null. Parts
                // after the second are ignored, so "1:2:3" gives 62.
                var times = value.Split(MMSSSeparator.ToCharArray());
                if (times.Count() < 2)
                {
                    return null;
                }

                minutes = int.Parse(times[0]);
                seconds = int.Parse(times[1]);

                return minutes * 60 + seconds;
            }
            catch
            {
                // Do nothing. int.Parse will throw exception
            }

            return null;
        }

        public static string ToRENTELIOGameTimeFormat(this int? input, bool seperator = true)
        {
            if (input.HasValue)
            {
                return input.Value.ToRENTELIOGameTimeFormat(seperator);
            }

            return string.Empty;
        }

        public static int? ParseRENTELIOGameTime(this string value)
        {
            value = value.StrKeepNumbers();

            var minutesLength = 2;
            var secondsLenght = 2;

            if (value == null)
            {
                return null;
            }

            if (value.Length != minutesLength + secondsLenght)
            {
                return null;
            }

            // Seconds are not range-checked: "1275" gives 12 * 60 + 75 = 795.
            var minutes = int.Parse(value.Substring(0, minutesLength));
            var seconds = int.Parse(value.Substring(minutesLength, secondsLenght));

            return (minutes * 60) + seconds;
        }

        public static int? ParseShortRENTELIOGameTime(this string value)
        {
            value = value.StrKeepNumbers();

            if (value.Length > 3)
            {
                return value.ParseRENTELIOGameTime();
            }

            var minutesLength = 1;
            var secondsLenght = 2;

            // One minute digit then two second digits, so "930" gives 570; fewer than three
            // characters makes Substring throw.
            var minutes = int.Parse(value.Substring(0, minutesLength));
            var seconds = int.Parse(value.Substring(minutesLength, secondsLenght));

            return (minutes * 60) + seconds;
        }
    }
}
