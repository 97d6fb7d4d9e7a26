/*
 * Numbers stat entity kinds, XML document types and how much result detail is displayed.
 */
namespace RENTELIO.Base.Enums
{
    public static class StatEntityEnums
    {
        public enum StatEntityType
        {
            [System.ComponentModel.Description("Group (1-1)")]
            Group = 1,

            [System.ComponentModel.Description("Composite")]
            Composite = 2,

            [System.ComponentModel.Description("Sub Composite ")]
            Sub = 3,
        };

        /// <summary>
        /// GamePossessionReport is declared last but equals 6. Enum.GetValues sorts by value, so it
        /// lists GamePossessionReport right after Preview and before TeamRosters at 100.
        /// </summary>
        public enum XmlDocumentType
        {
            Overview = 1,
            GameTicker = 2,
            GameReport = 3,
            GameShotReport = 4,
            Preview = 5,

            TeamRosters = 100,
            OfficialStatistics = 110,
            TodaysGames = 120,
            TodaysTournaments = 130,
            ActiveTournaments = 140,
            LiveStandings = 500,
            GamePossessionReport = 6
        }


        public enum ResultDisplayType
        {
            NoResults = 1,
            OnlyResults = 2,
            ResultsEvents = 3
        }
    }
}
