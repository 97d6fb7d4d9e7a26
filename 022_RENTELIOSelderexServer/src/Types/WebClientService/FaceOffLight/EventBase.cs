/*
 * Face-off event contracts. An abstract base holds timing and team fields, a concrete face-off
 * adds winner and loser jersey numbers and an optional zone, and a delete event adds nothing.
 */
using System.Runtime.Serialization;

using RENTELIO.Selderex.Server.Types.WebClientService.Game;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.WebClientService.FaceOffLight
{
    /// <summary>
    /// The KnownType entries let the DataContractSerializer accept these subclasses wherever
    /// EventBase is declared; a new subclass needs its own entry.
    /// </summary>
    [DataContract]
    [KnownType(typeof(EventFaceOff))]
    [KnownType(typeof(EventDelete))]
    public abstract class EventBase
    {
        [DataMember]
        public int EventId { get; set; }

        [DataMember]
        public int TeamId { get; set; }

        [DataMember]
        public int PeriodNumber { get; set; }

        [DataMember]
        public System.DateTime CreatedAt { get; set; }

        [DataMember]
        public int? TimeInPeriod { get; set; }

        [DataMember]
        public int EventTypeId { get; set; }
    }

    [DataContract]
    public class EventFaceOff : EventBase
    {
        [DataMember]
        public int WinnerJersey { get; set; }
        
        [DataMember]
        public int LooserJersey { get; set; }
        
        [DataMember]
        public GameEnums.Zone? Zone { get; set; }
    }

    [DataContract]
    public class EventDelete : EventBase
    {}
}
