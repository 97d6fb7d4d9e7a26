/*
 * Carries a game's id, number, team names, date and venue name for display, as a WCF data
 * contract.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    [DataContract]
    public class GameDisplay
    {
        /// <summary>
        /// With internal setters, only this assembly can assign the ids and team names, while the
        /// data contract serializer can still fill them in.
        /// </summary>
        [DataMember]
        public int GameId { get; internal set; }
        [DataMember]
        public int GameNumber { get; internal set; }
        [DataMember]
        public string HomeTeam { get; internal set; }
        [DataMember]
        public string GuestTeam { get; internal set; }
        [DataMember]
        public DateTime GameDate { get; set; }
        [DataMember]
        public string VenueName { get; set; }
    }
}
