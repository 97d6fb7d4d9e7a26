/*
 * Message pairing a team id with the time its roster changed.
 */
using System;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.InfoService
{
    [Serializable]
    [DataContract]
    public class TeamRosterMessage
    {
        [DataMember]
        public int TeamId { get; set; }

        [DataMember]
        public DateTime ChangedAt { get; set; }
    }
}
