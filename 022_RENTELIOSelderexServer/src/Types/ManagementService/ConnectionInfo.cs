/*
 * Flat management snapshot of one client connection. It holds the ConnectionContext it came from,
 * user details, login and last-message times, the client type and a web flag, plus descriptive
 * game fields. GameDateTime is a string, so it travels already formatted rather than as a
 * DateTime. The nullable GameNumber can stay null.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService;

namespace RENTELIO.Selderex.Server.Types.ManagementService
{
    [Serializable]
    [DataContract]
    public class ConnectionInfo
    {
        /// <summary>
        /// Nested contract; ConnectionContext must stay serializable for this record to serialize.
        /// </summary>
        [DataMember]
        public ConnectionContext Context { get; set; }
        
        [DataMember]
        public string UserName { get; set; }
        
        [DataMember]
        public string Mobile { get; set; }
        
        [DataMember]
        public DateTime LoginTime { get; set; }
        
        [DataMember]
        public DateTime LastMessageTime { get; set; }
        
        [DataMember]
        public ClientEnums.Type Type { get; set; }
        
        [DataMember]
        public bool IsWeb { get; set; }

        [DataMember]
        public int LastEventId { get; set; }

        [DataMember]
        public int? GameNumber { get; set; }

        [DataMember]
        public string Home { get; set; }

        [DataMember]
        public string Guest { get; set; }

        [DataMember]
        public string GameDateTime { get; set; }

        [DataMember]
        public string GameStatus { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string TournamentName { get; set; }

        [DataMember]
        public string DistrictName { get; set; }

        [DataMember]
        public string VenueName { get; set; }
    }
}
