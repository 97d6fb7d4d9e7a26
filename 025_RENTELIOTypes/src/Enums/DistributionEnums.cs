/*
 * Distribution frequencies, list member channels and distribution content types.
 */
using System;

namespace RENTELIO.Types.Enums
{
    public static class DistributionEnums
    {
        /// <summary>
        /// Enum med distributionstyper
        /// </summary>
        public enum FrequencyType
        {
            AfterGame = 1,
            AfterTodaysGames = 2,
            Weekly = 3,
            Manually = 4
        }

        /// <summary>
        /// Type av typ (kvasi)
        /// </summary>
        public enum ListMemberType
        {
            Mail = 1,
            FTP = 2,
            WebService = 3
        }

        /// <summary>
        /// Inside DistributionEnums, the name Type refers to this nested enum, so System.Type needs
        /// its full name there.
        /// </summary>
        public enum Type
        {
            GameFacts = 1,
            GameFactsEnglish = 2
        }
    }
}
