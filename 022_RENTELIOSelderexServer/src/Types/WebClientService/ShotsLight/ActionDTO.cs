/*
 * Shots-light action contracts. ActionSetupDTO holds the lookup lists, and ActionBase carries the
 * event fields shared by goal, other and delete actions. OtherAction and DeleteAction add no
 * members, so on the wire they differ only by the type name the DataContractSerializer writes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.WebClientService.ShotsLight
{
    [DataContract]
    public class ActionSetupDTO
    {
        [DataMember]
        public List<ActionCausingSituation> ActionCausingSituations { get; set; }

        [DataMember]
        public List<ActionTypeGroup> ActionTypeGroups { get; set; }
    }

    /// <summary>
    /// Each concrete action needs a KnownType entry here for the serializer to accept it wherever
    /// ActionBase is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(GoalAction))]
    [KnownType(typeof(OtherAction))]
    [KnownType(typeof(DeleteAction))]
    public abstract class ActionBase
    {
        [DataMember]
        public int EventId { get; set; }

        [DataMember]
        public int TeamId { get; set; }

        [DataMember]
        public int ActionTypeId { get; set; }        

        [DataMember]
        public int PeriodNumber { get; set; }

        [DataMember]
        public System.DateTime CreatedAt { get; set; }

        [DataMember]
        public int? TotalGameTime { get; set; }

        [DataMember]
        public int PlayerJersey { get; set; }

        [DataMember]
        public int? OpponentPlayerJersey { get; set; }
    }

    [DataContract]
    public class GoalAction : ActionBase
    {
        /// <summary>
        /// All three ids are nullable, so a goal can arrive without them.
        /// </summary>
        [DataMember]
        public int? CausingSituationId { get; set; }

        [DataMember]
        public int? SituationTypeId { get; set; }        

        [DataMember]
        public int? GoalShotTypeId { get; set; }
    }

    [DataContract]
    public class OtherAction : ActionBase
    { }

    [DataContract]
    public class DeleteAction : ActionBase
    {}
}
