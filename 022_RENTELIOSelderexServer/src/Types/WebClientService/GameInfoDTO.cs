/*
 * Web-client bundle of one game's header and its home and guest player lists. The lists are not
 * initialized, so a receiver may get null for either one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.WebClientService.Game;

namespace RENTELIO.Selderex.Server.Types.WebClientService
{
    [DataContract]
    [KnownType(typeof(GameInformation))]
    [KnownType(typeof(PlayerInGame))]
    public class GameInfoDTO
    {
        [DataMember]
        public GameInformation GameInfo { get; set; }

        [DataMember]
        public List<PlayerInGame> HomePlayers { get; set; }
       
        [DataMember]
        public List<PlayerInGame> GuestPlayers { get; set; }        
    }
}
