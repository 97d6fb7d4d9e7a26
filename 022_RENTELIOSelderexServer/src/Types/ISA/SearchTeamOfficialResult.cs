/*
 * XML result document listing the team officials found for one game and tournament team. SetData
 * stores the officials and builds one SELDEREXTeamOfficialType per distinct TypeId, named from
 * TeamEnums.OfficialType, so the types list exists only after that call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.ISA
{
    [XmlRoot("SearchTeamOfficialResult")]
    public class SearchTeamOfficialResult
    {
        public SearchTeamOfficialResult() { }

        
        public SearchTeamOfficialResult(int gameId, int tournamentTeamId)
        {
            SELDEREXGameId = gameId;
            SELDEREXTournamentTeamId = tournamentTeamId;
        }
        
        public void SetData(List<ISATeamOfficial> data)
        {
            ISATeamOfficials = data;
            // TypeId is a plain int here, so every entry gets a name, unlike the referee types. A
            // null list makes Select throw. Officials with TypeId 3, 3 and 5 give two entries.
            SELDEREXTeamOfficialTypes = ISATeamOfficials.Select(x => x.TypeId).Distinct().Select(x => new SELDEREXTeamOfficialType { Id = x, Name = ((TeamEnums.OfficialType)x).ToEnumDescription() }).ToList();
        }

        
        public List<SELDEREXTeamOfficialType> SELDEREXTeamOfficialTypes { get; private set; }
        public List<ISATeamOfficial> ISATeamOfficials { get; private set; }


        #region Search criteria
        [XmlAttribute("SELDEREXGameId")]
        public int SELDEREXGameId { get; set; }

        [XmlAttribute("SELDEREXTournamentTeamId")]
        public int SELDEREXTournamentTeamId { get; set; }        
        #endregion
    }

    public class ISATeamOfficial : AvailableTeamOfficial { }

    public class SELDEREXTeamOfficialType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }


}
