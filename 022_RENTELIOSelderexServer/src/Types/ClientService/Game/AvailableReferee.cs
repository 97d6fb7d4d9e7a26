using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    /// <summary>
    /// Referee found by SearchReferee; ISAReferee adds the type and sort of a referee in a game.
    /// </summary>
    [DataContract]
    public class AvailableReferee
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Lastname { get; set; }
        [DataMember]
        public string Firstname { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Nationality { get; set; }
    }
}
