/*
 * One player on a preliminary roster, with a position code, jersey number, line type and whether
 * the player starts.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    [DataContract]
    public class PlayerInGame
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string PositionCode { get; set; }
        [DataMember]
        public int JerseyNumber { get; set; }
        [DataMember]
        public int LineTypeId { get; set; }
        /// <summary>
        /// The only nullable field here, so a player can be sent with no captain type.
        /// </summary>
        [DataMember]
        public int? CaptainTypeId { get; set; }
        [DataMember]
        public bool Starts { get; set; }
    }
}
