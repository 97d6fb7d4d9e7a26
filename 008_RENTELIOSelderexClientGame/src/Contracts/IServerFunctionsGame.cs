/*
 * Extends IServerFunctions with the game client's server calls. They return available players by
 * search criteria, available team officials and club tags for a team, referees found by last name,
 * a player's statistics as XML, and changed preliminary rosters for a team group.
 */
#region

using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Game;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    internal interface IServerFunctionsGame : IServerFunctions {
        List<AvailablePlayer> GetAvailablePlayers(SearchCriteriaPlayer sc);
        List<AvailableTeamOfficial> GetAvailableTeamOfficials(int teamid);
        List<AvailableReferee> SearchReferee(string lastnamesearch, bool includeall);
        List<ClubTag> GetAvailableClubTags(int teamid);
        XElement GetStatsForPlayer(int playerId, int groupId, int tournamentTeamId);
        GamePreliminaryRosterModel GetChangedPreliminaryRosters(int teamGroupId);
    }
}
