/*
 * Holds the numeric codes for standings: break lines, team results per game, live-standings modes,
 * sorting, grouping, publishing, ranking and game filters.
 */
namespace RENTELIO.Base.Enums
{
    public static class StandingsEnum
    {
        /// <summary>
        /// Each Description pairs a line style with a direction: solid for Promoted and Relegated,
        /// and dash for the two round members. That text can only be reached through reflection on
        /// DescriptionAttribute.
        /// </summary>
        public enum BreakType
        {
            [System.ComponentModel.Description("solid up")]
            Promoted = 1,

            [System.ComponentModel.Description("solid down")]
            Relegated = 2,

            [System.ComponentModel.Description("dash up")]
            PromotionRound = 3,

            [System.ComponentModel.Description("dash down")]
            RelegationRound = 4,
        };

        public enum TeamResultStatus
        {
            None = 1,
            W = 2,
            T = 3,
            L = 4,
            OTW = 5,
            OTL = 6,
            GWSW = 7,
            GWSL = 8
        }

        /// <summary>
        /// None is 0 here, so an unassigned LiveStandingsType reads as None. TeamResultStatus and
        /// GroupStandingsType instead give None the value 1 and have no member at 0.
        /// </summary>
        public enum LiveStandingsType
        {
            None = 0,
            ByGame = 1,
            ByRound = 2,
            ByDate = 3
        }

        public enum SortType
        {
            Normal = 1,
            MutualGames = 2
        }

        public enum GroupStandingsType
        {
            None = 1,
            Normal = 2,
            GameSeries = 3
        }

        public enum PublishType
        {
            Manual = 1,
            Auto = 2,
            AutoOnManual = 3
        }

        public enum RankType
        {
            Same = 1,
            Blank = 2,
            EqualSame = 3
        }

        public enum GameLimiter
        {
            All = 1,
            Home = 2,
            Away = 3,
            Last5 = 4,
            EQ = 5,
            PerGame = 6
        }
    }
}
