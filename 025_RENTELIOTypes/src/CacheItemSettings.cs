/*
 * Holds cache-entry expiry settings as separate second, minute and hour amounts, plus whether
 * expiry is none, sliding or absolute.
 */
namespace RENTELIO.Types
{
    public class CacheItemSettings
    {
        public int ExpirationSeconds { get; set; }

        public int ExpirationMinutes { get; set; }

        public int ExpirationHours { get; set; }

        public enum ExpirationTypeEnum
        {
            None,
            Sliding,
            Absolute,
        }

        public ExpirationTypeEnum ExpirationType { get; set; }
    }
}
