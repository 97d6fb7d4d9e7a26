using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    /// <summary>
    /// Venue as listed by Venues and in GameSearchResult.Venues; Game.VenueId refers to Id.
    /// </summary>
    [DataContract]
    public class Venue
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
