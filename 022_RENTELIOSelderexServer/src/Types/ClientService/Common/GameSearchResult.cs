/*
 * Returns search hits as five flat lists: tournaments, groups, venues, games and districts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class GameSearchResult
    {
        [DataMember]
        public List<Tournament> Tournaments { get; private set; }
        [DataMember]
        public List<Group> Groups { get; private set; }
        [DataMember]
        public List<Venue> Venues { get; private set; }
        [DataMember]
        public List<Game> Games { get; private set; }
        [DataMember]
        public List<District> Districts { get; private set; }

        /// <summary>
        /// Starts with empty lists so server code can add to them right away. The data contract
        /// serializer does not run this constructor when reading a message, so a received instance
        /// takes its lists only from the message.
        /// </summary>
        public GameSearchResult()
        {
            Tournaments = new List<Tournament>();
            Groups = new List<Group>();
            Venues = new List<Venue>();
            Games = new List<Game>();
            Districts = new List<District>();
        }
    }
}
