using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    /// <summary>
    /// Tournament group as listed by GetGroups and in GameSearchResult.Groups.
    /// </summary>
    [DataContract]
    public class Group
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Same number as GameSearchCriteria.GroupNumber.
        /// </summary>
        [DataMember]
        public int GroupNumber { get; set; }
        [DataMember]
        public int TournamentId { get; set; }
    }
}
