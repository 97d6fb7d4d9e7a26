using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    /// <summary>
    /// Lookups of players, officials, club tags, referees and player statistics for a game.
    /// </summary>
    public interface IGameClientProxy
    {
        List<AvailablePlayer> GetAvailablePlayers(ConnectionContext context, SearchCriteriaPlayer sc);
        List<AvailableTeamOfficial> GetAvailableTeamOfficials(ConnectionContext context, int teamid);
        List<ClubTag> GetClubTags(ConnectionContext context, int ttgid);
        List<AvailableReferee> SearchReferee(ConnectionContext context, string lastnamesearch, bool includeall);
        /// <summary>
        /// Statistics come back as an XML element rather than a typed object.
        /// </summary>
        XElement GetStatsForPlayer(ConnectionContext context, int playerId, int groupId, int tournamentTeamId);

        /// <summary>
        /// Get prelimianry rosters that have been updated since the last time the changes were retrieved.
        /// </summary>
        /// <param name="context">Connection details.</param>
        /// <param name="teamGroupId">Tournament if for desired group of registrations.</param>
        /// <returns>List of updated rosters and when the latest changes were made.</returns>
        GamePreliminaryRosterModel GetChangedPreliminaryRosters(ConnectionContext context, int teamGroupId);
    }
}
