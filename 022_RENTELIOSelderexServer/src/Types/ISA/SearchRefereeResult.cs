/*
 * XML result document for a referee search. It holds the criteria as root attributes plus two
 * referee lists: one from the free search and one already attached to the game. SetGameReferees
 * also derives the list of referee types present in the game list. So SELDEREXRefereeTypes is
 * filled only after that call and is rebuilt each time it runs, while SetSearchReferees leaves it
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Base.Enums;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ISA
{
    [XmlRoot("SearchRefereeResult")]
    public class SearchRefereeResult
    {
        public SearchRefereeResult() { }

        public SearchRefereeResult(int gameId, string searchstring, DateTime? birthdate)
        {
            SELDEREXGameId = gameId;
            SearchString = searchstring;
            SearchedBirthdate = birthdate.HasValue ? birthdate.ToRENTELIODateFormat() : null;
        }

        /// <summary>
        /// With no game, SELDEREXGameId stays 0, which means the search is not tied to a game.
        /// </summary>
        public SearchRefereeResult(string searchstring, DateTime? birthdate)
        {
            SELDEREXGameId = 0;
            SearchString = searchstring;
            SearchedBirthdate = birthdate.HasValue ? birthdate.ToRENTELIODateFormat() : null;
        }

        public void SetSearchReferees(List<ISAReferee> data)
        {
            ISASearchReferees = data;
        }

        public void SetGameReferees(List<ISAReferee> data)
        {
            // For example, game referees with TypeId 1, 1, null and 2 give three type entries. The
            // cast to RefereeEnums.Type does not check that a value is a defined member.
            ISAGameReferees = data;
            // Builds one type entry per distinct TypeId among the game referees. A null TypeId
            // still gets an entry, with no name. A null list throws as well.
            SELDEREXRefereeTypes = data.Select(x => x.TypeId).Distinct().Select(x => new SELDEREXRefereeType { Id = x, Name = x.HasValue ? ((RefereeEnums.Type)x.Value).ToEnumDescription() : null }).ToList();            
        }


        /// <summary>
        /// With private setters, these lists change only through the two Set methods.
        /// </summary>
        public List<SELDEREXRefereeType> SELDEREXRefereeTypes { get; private set; }
        public List<ISAReferee> ISAGameReferees { get; private set; }
        public List<ISAReferee> ISASearchReferees { get; private set; }        


        #region Search criteria
        [XmlAttribute("SELDEREXGameId")]
        public int SELDEREXGameId { get; set; }

        [XmlAttribute("SearchString")]
        public string SearchString { get; set; }

        [XmlAttribute("SearchedBirthdate")]
        public string SearchedBirthdate { get; set; }
        #endregion
    }

    public class SELDEREXRefereeType
    {
        public int? Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Adds a nullable TypeId and Sort to the inherited referee fields. A null TypeId yields an
    /// unnamed entry in the type list.
    /// </summary>
    public class ISAReferee : AvailableReferee
    {
        [DataMember]
        public int? TypeId { get; set; }
        [DataMember]
        public int? Sort { get; set; }
    }
}
