/*
 * Extension methods that let null-or-empty checks read as calls on the string itself, and StrKeep,
 * which filters a string down to an allowed set of characters. StrKeep reads source.Length and so
 * throws on a null source.
 */
namespace System
{
    public static class ObvolinStringExtensions
    {
        public static bool HasValue(this string source)
        {
            return !string.IsNullOrEmpty(source);
        }

        public static bool IsNullOrEmpty(this string source)
        {
            return string.IsNullOrEmpty(source);
        }

        public static bool IsNullOrWhiteSpace(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }

        /// <summary>
        /// Keeps only the characters that stand in keep, in their order.
        /// </summary>
        public static string StrKeep(this string source, string keep)
        {
            var kept = new Text.StringBuilder(source.Length);
            foreach (var c in source)
            {
                // Searches keep once for every character, so the cost grows with both lengths;
                // "12-34" with keep "0123456789" gives "1234".
                if (keep.IndexOf(c) >= 0)
                    kept.Append(c);
            }
            return kept.ToString();
        }
    }
}
