/*
 * Referee constants; the youth referee category has id 8.
 */
namespace RENTELIO.Types.Constants
{
    public static class Referee
    {
        public const int RefereeCategoryYouthId = 8;
    }
}
