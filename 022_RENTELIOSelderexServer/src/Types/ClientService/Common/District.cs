using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    /// <summary>
    /// District as listed by GetAllDistricts and in GameSearchResult.Districts.
    /// </summary>
    [DataContract]
    public class District
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
