/*
 * Describes one game in a GameSearchResult. It holds the id, client type, number, full and short
 * team names, start time, venue and group ids, and a test flag.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class Game
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public ClientEnums.Type ClientType { get; set; }
        [DataMember]
        public int GameNumber { get; set; }
        [DataMember]
        public string HomeTeamName { get; set; }
        [DataMember]
        public string GuestTeamName { get; set; }
        [DataMember]
        public string HomeTeamNameShort { get; set; }
        [DataMember]
        public string GuestTeamNameShort { get; set; }
        [DataMember]
        public DateTime GameDateTime { get; set; }
        /// <summary>
        /// Venue and group are referenced by id only. The venue and group objects themselves travel
        /// in separate lists of the search result.
        /// </summary>
        [DataMember]
        public int VenueId { get; set; }
        [DataMember]
        public int GroupId { get; set; }
        [DataMember]
        public bool IsTest { get; set; }

    }
}
