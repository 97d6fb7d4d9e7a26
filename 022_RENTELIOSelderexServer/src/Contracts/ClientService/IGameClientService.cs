/*
 * Declares the WCF operations a game client uses for rosters and lookups: available players and
 * team officials, referees by last name, club tags, one player's stats and changed preliminary
 * rosters. Each takes a ConnectionContext first and wraps its answer in an ExecutionResult.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.ClientService
{
    [ServiceContract]
    public interface IGameClientService
    {
        [OperationContract]
        ExecutionResult<List<AvailablePlayer>> GetAvailablePlayers(ConnectionContext context, SearchCriteriaPlayer sc);

        [OperationContract]
        ExecutionResult<List<AvailableTeamOfficial>> GetAvailableTeamOfficials(ConnectionContext context, int teamid);

        [OperationContract]
        ExecutionResult<List<AvailableReferee>> SearchReferee(ConnectionContext context, string lastnamesearch, bool includeall);

        [OperationContract]
        ExecutionResult<List<ClubTag>> GetClubTags(ConnectionContext context, int ttgid);

        /// <summary>
        /// Stats come back as an XElement, so the shape of the XML is not fixed by any data
        /// contract in this interface.
        /// </summary>
        [OperationContract]
        ExecutionResult<XElement> GetStatsForPlayer(ConnectionContext context, int playerId, int groupId, int tournamentTeamId);

        [OperationContract]
        ExecutionResult<GamePreliminaryRosterModel> GetChangedPreliminaryRosters(ConnectionContext context, int teamGroupId);
    }
}
