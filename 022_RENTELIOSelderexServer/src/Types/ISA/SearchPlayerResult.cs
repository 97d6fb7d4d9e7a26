/*
 * XML result document for a player search. The search criteria become attributes on the
 * SearchPlayerResult root, and the players found become child elements. Callers construct it with
 * the criteria and then pass in the players through SetPlayers before serializing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Server.Types.ISA
{
    [XmlRoot(ElementName = "SearchPlayerResult")]
    public class SearchPlayerResult
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to read the document back.
        /// </summary>
        public SearchPlayerResult() { }

        public SearchPlayerResult(int gameId, int ttId, DateTime? birthdate, string firstname, string lastname)
        {
            GameId = gameId;
            TournamentTeamId = ttId;
            // Birthdate is kept as a preformatted string so it serializes as an attribute. The
            // HasValue test keeps a missing date as null, and XmlSerializer then leaves the
            // attribute out.
            Birthdate = birthdate.HasValue ? birthdate.ToRENTELIODateFormat() : null;
            Firstname = firstname;
            Lastname = lastname;            
        }

        public void SetPlayers(List<ISAPlayer> players)
        {
            ISAPlayers = players;            
        }

        public List<ISAPlayer> ISAPlayers { get; set; }

        #region Search criteria
        [XmlAttribute("SELDEREXGameId")]
        public int GameId { get; set; }

        [XmlAttribute("SELDEREXTournamentTeamId")]
        public int TournamentTeamId { get; set; }

        [XmlAttribute("SearchedBirthdate")]
        public string Birthdate { get; set; }

        [XmlAttribute("SearchedFirstname")]
        public string Firstname { get; set; }

        [XmlAttribute("SearchedLastname")]
        public string Lastname { get; set; }
        #endregion
    }

    public class ISAPlayer : AvailablePlayer
    {
        public ISAPlayer() : base() { }
    }
}
