/*
 * Holds the filters for SearchGames in both the admin and common services. Each nullable field can
 * be left unset.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class GameSearchCriteria
    {
        /// <summary>
        /// Has both a single GameDate and a From/To pair. Round numbers likewise come as a From/To
        /// pair.
        /// </summary>
        [DataMember]
        public DateTime? GameDate { get; set; }
        [DataMember]
        public DateTime? GameDateFrom { get; set; }
        [DataMember]
        public DateTime? GameDateTo { get; set; }
        [DataMember]
        public int? VenueId { get; set; }
        [DataMember]
        public int? GameNumber { get; set; }
        [DataMember]
        public int? GroupNumber { get; set; }
        [DataMember]
        public int? DistrictId { get; set; }
        [DataMember]
        public int? TournamentId { get; set; }
        [DataMember]
        public int? RoundNumberFrom { get; set; }
        [DataMember]
        public int? RoundNumberTo { get; set; }
        [DataMember]
        public int? GroupId { get; set; }
        /// <summary>
        /// SeasonId and OnlyWithGameFiles are not nullable. Every search therefore carries a season
        /// id, 0 by default, and a value for the file flag.
        /// </summary>
        [DataMember]
        public int SeasonId { get; set; }
        [DataMember]
        public bool OnlyWithGameFiles { get; set; }
    }
}
