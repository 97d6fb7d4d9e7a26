using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    /// <summary>
    /// Tournament as listed by GetTournaments and in GameSearchResult.Tournaments.
    /// </summary>
    [DataContract]
    public class Tournament
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// The district is given both by id and by name; games read from local files know only the
        /// name.
        /// </summary>
        [DataMember]
        public int DistrictId { get; set; }
        [DataMember]
        public string DistrictName { get; set; }
    }
}
