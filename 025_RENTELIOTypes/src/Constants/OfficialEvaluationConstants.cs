/*
 * Defaults for an official's evaluation: rate value id 5, quality false.
 */
namespace RENTELIO.Types.Constants
{
    public static class OfficialEvaluationConstants
    {
        public const int DefaultRateValueId = 5;
        public const bool DefaultQuality = false;
    }
}
