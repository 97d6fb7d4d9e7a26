/*
 * Pairs an official's id with an official type id within a preliminary roster.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    [DataContract]
    public class OfficialInGame
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int OfficialTypeId { get; set; }
    }
}
