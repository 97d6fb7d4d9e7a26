namespace RENTELIO.Types.Extensions
{
    public static class BoolExtensions
    {
        /// <summary>
        /// The game files store flags as 1 or 0; their readers take 1 as true and anything else as
        /// false.
        /// </summary>
        public static int ToXmlValue(this bool value)
        {
            return value ? 1 : 0;
        }
    }
}
