/*
 * Message carrying a game's event file as raw bytes, tagged with the client type, the last event
 * id and a FullFile flag; every member is a data-contract field.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.InfoService
{
    [Serializable]
    [DataContract]
    public class EventFileMessage
    {
        [DataMember]
        public ClientEnums.Type ClientType { get; set; }

        [DataMember]
        public int LastEventId { get; set; }
        
        [DataMember]
        public bool FullFile { get; set; }
        
        [DataMember]
        public byte[] FileData { get; set; }

        [DataMember]
        public int GameId { get; set; }
    }
}
