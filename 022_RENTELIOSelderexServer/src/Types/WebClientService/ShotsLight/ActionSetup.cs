using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.WebClientService.ShotsLight
{
    /// <summary>
    /// Causing situation of the game setup; GoalAction.CausingSituationId refers to Id.
    /// </summary>
    [DataContract]
    public class ActionCausingSituation
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Action type group of the game setup.
    /// </summary>
    [DataContract]
    public class ActionTypeGroup
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
