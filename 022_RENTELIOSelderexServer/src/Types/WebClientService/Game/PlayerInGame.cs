/*
 * Player contracts for the web client. PlayerInGame is a full roster entry for a game, and
 * PlayerLookup is the reduced form that the face-off and shots display events embed for a player.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.WebClientService.Game
{
    [DataContract]
    public class PlayerInGame
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public System.DateTime Birthdate { get; set; }

        [DataMember]
        public string Birthnumber { get; set; }

        /// <summary>
        /// A plain int, so every player in a game carries a jersey number, unlike the nullable one
        /// on AvailablePlayer.
        /// </summary>
        [DataMember]
        public int Jerseynumber { get; set; }

        [DataMember]
        public string Lastname { get; set; }

        [DataMember]
        public string Firstname { get; set; }

        [DataMember]
        public int PositionTypeId { get; set; }

        [DataMember]
        public int LineTypeId { get; set; }

        [DataMember]
        public int TournamentTeamGroupId { get; set; }

        /// <summary>
        /// Nullable, so it can be left unset instead of true or false.
        /// </summary>
        [DataMember]
        public bool? IsCurrentGK { get; set; }
    }

    [DataContract]
    public class PlayerLookup
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Jersey { get; set; }

        [DataMember]
        public string Firstname { get; set; }

        [DataMember]
        public string Lastname { get; set; }

        [DataMember]
        public string TeamShort { get; set; }
    }
}
