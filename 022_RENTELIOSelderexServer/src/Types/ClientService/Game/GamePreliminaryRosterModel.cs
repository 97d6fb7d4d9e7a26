/*
 * Returned by GetChangedPreliminaryRosters. It holds a team id, that team's players and officials,
 * and a ChangedAt time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    [DataContract]
    public class GamePreliminaryRosterModel
    {
        [DataMember]
        public int TeamId { get; set; }
        /// <summary>
        /// These initializers run only when code constructs the object. A deserialized instance
        /// takes its lists from the message instead.
        /// </summary>
        [DataMember]
        public List<PlayerInGame> Players { get; set; } = new List<PlayerInGame>();
        [DataMember]
        public List<OfficialInGame> Officials { get; set; } = new List<OfficialInGame>();

        [DataMember]
        public DateTime ChangedAt { get; set; }
    }

}
