/*
 * Maps standings enums to display values: a live-standings flag and, for each break type, a marker
 * keyword pair or an inline CSS border.
 */
using static RENTELIO.Base.Enums.StandingsEnum;

namespace RENTELIO.Base.Enums
{
    public static class StandingsEnumExtensions
    {
        /// <summary>
        /// Live standings are shown for every type except None, which shows the standings only.
        /// </summary>
        public static bool ShowLiveStandings(this LiveStandingsType e) => e != LiveStandingsType.None;

        /// <summary>
        /// Unlisted break types give string.Empty here but null from GetHtmlStyle, so callers must
        /// handle two different defaults.
        /// </summary>
        public static string GetBreakType(this BreakType type)
        {
            switch (type)
            {
                case BreakType.Promoted:
                    return "solid up";
                case BreakType.PromotionRound:
                    return "dash up";
                case BreakType.Relegated:
                    return "solid down";
                case BreakType.RelegationRound:
                    return "dash down";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Promotion breaks use blue and relegation breaks red; the direct kinds are solid and the
        /// round kinds dashed, matching the solid and dash words from GetBreakType.
        /// </summary>
        public static string GetHtmlStyle(this BreakType type)
        {
            switch (type)
            {
                case BreakType.Promoted:
                    return "border-bottom: blue 2px solid";
                case BreakType.Relegated:
                    return "border-bottom: red 2px solid";
                case BreakType.PromotionRound:
                    return "border-bottom: blue 2px dashed";
                case BreakType.RelegationRound:
                    return "border-bottom: red 2px dashed";
                default:
                    return null;
            }
        }
    }
}
