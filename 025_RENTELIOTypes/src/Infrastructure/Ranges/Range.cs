/*
 * Parses comma-separated integer ranges such as "1-3,5" into a list of inclusive ranges that can
 * be tested for membership, expanded into every number, or printed back. ParseRange splits the
 * input on commas and passes each piece to Range.Parse, which returns null for anything it cannot
 * read, so bad pieces are dropped without being reported. RangeList keeps ranges in the order they
 * were parsed; only its ToString sorts them.
 */
using System;
using System.Linq;

namespace RENTELIO.Types.Infrastructure.Ranges
{
    public class Range
    {
        const string CharsToKeep = "1234567890-";
        const char Dash = '-';

        public int From { get; protected set; }
        public int To { get; protected set; }
        public bool IsSingle { get { return From == To; } }

        public Range(int from, int to)
        {
            From = from;
            To = to;
        }

        public Range(int i)
            : this(i, i)
        {
        }

        /// <summary>
        /// Both ends are inclusive: the range 3-5 contains 3, 4 and 5.
        /// </summary>
        public bool Contains(int i)
        {
            return (From <= i && To >= i);
        }

        public override string ToString()
        {
            if (IsSingle)
            {
                return From.ToString();
            }
            return string.Format("{0}{1}{2}", From, Dash, To);
        }

        internal static Range Parse(string str)
        {
            try
            {
                // Each piece goes through StrKeep with the digits and the dash before any parsing.
                str = str.StrKeep(CharsToKeep);
                if (str.Contains(Dash))
                {
                    // Text with a dash is split on it and only the first two parts are used, so
                    // "2-4-9" reads as 2-4; an empty side, as in "-5" or "3-", yields null.
                    var splits = str.Split(Dash);
                    if (string.IsNullOrEmpty(splits[0]) || string.IsNullOrEmpty(splits[1]))
                    {
                        return null;
                    }
                    int from = Convert.ToInt32(splits[0]);
                    int to = Convert.ToInt32(splits[1]);
                    // Reversed bounds such as "9-2" are rejected rather than swapped.
                    if (to < from)
                    {
                        return null;
                    }
                    return new Range(from, to);
                }
                if(string.IsNullOrEmpty(str))
                {
                    return null;
                }
                int i = Convert.ToInt32(str);
                return new Range(i, i);
            }
            catch
            {
                // Any conversion failure, such as a number too large for int, also yields null.
                return null;
            }
        }
    }

    public class RangeList : System.Collections.Generic.List<Range>
    {
        internal const char Comma = ',';
        /// <summary>
        /// Expands each range in list order, unsorted and with overlaps kept: ranges 1-3 and 2-4
        /// give 1,2,3,2,3,4. A wide range adds one array entry per number.
        /// </summary>
        public int[] ToArray()
        {
            var result = new System.Collections.Generic.List<int>();
            foreach (var range in this)
            {
                if (range.IsSingle)
                {
                    result.Add(range.From);
                }
                else
                {
                    for (int i = range.From; i <= range.To; i++)
                    {
                        result.Add(i);
                    }
                }
            }
            return result.ToArray();
        }

        public bool Contains(int i)
        {
            foreach (var range in this)
            {
                if (range.Contains(i))
                {
                    return true;
                }
            }
            return false;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool needsComma = false;
            // Output is ordered by start value whatever the list order, so ranges added as 5 and
            // then 1-3 print as "1-3,5".
            foreach (var x in this.OrderBy(a => a.From))
            {
                if (needsComma)
                {
                    sb.Append(Comma);
                }
                sb.Append(x.ToString());
                needsComma = true;
            }
            return sb.ToString();
        }

    }

    public static class RangeParser
    {
        public static RangeList ParseRange(this string input)
        {
            RangeList result = new RangeList();
            // Null or empty input gives an empty list, not null.
            if (string.IsNullOrEmpty(input))
            {
                return result;
            }
            foreach(var str in input.Split(','))
            {
                var range = Range.Parse(str);
                if(range != null)
                {
                    result.Add(range);
                }
            }
            return result;
        }
    }
}
