/*
 * Two data-contract records identify a client connection: one by a string Id plus user id, the
 * other by user id with an optional game id and client-type id.
 */
using System;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService
{
    [Serializable]
    [DataContract]
    public class ConnectionContext
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public int UserId { get; set; }
    }

    [Serializable]
    [DataContract]
    public class WebConnectionContext
    {
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public int? GameId { get; set; }
        [DataMember]
        public int? ClientTypeId { get; set; }
    }
}
