/*
 * Ad content types and ad page locations, most labelled through Description attributes; the values
 * 1 to 3 and 1 to 6 identify each choice.
 */
using System.ComponentModel;

namespace RENTELIO.Types.Enums
{
    public static class AdManagementEnums
    {

        public enum AdContentType
        {
            [Description("Flash")]
            Flash = 1,
            [Description("Image")]
            Image = 2,
            [Description("Html")]
            Html = 3
        }

        public enum AdLocation
        {
            [Description("Stats right side")]
            StatsRight = 1,
            [Description("Stats footer")]
            StatsFooter = 2,
            [Description("MStats header")]
            MStatsHeader = 3,
            [Description("MStats footer")]
            MStatsFooterLeft = 4,
            /// <summary>
            /// The only member here without a Description attribute, so it has no label of its own.
            /// </summary>
            MStatsFooterRight = 5,
            [Description("Stats header")]
            StatsHeader = 6
        }

    }
}
