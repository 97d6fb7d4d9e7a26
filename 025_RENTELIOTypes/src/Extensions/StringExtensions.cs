namespace RENTELIO.Types.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Base64 uses '+' and '/', which have a meaning in a URL; they become '-' and '_'.
        /// </summary>
        public static string Base64ToValidUrlString(this string base64)
        {
            return base64.Replace('+', '-').Replace('/', '_');
        }
    }
}
