/*
 * Declares the WCF request-reply operations a client uses to lock a game client, search players
 * and referees, list team officials, read player statistics and logos, and upload game files and
 * reports. Every operation returns an ExecutionResult, either bare or wrapping a typed payload, so
 * callers check the outcome through one wrapper type. Some calls take a WebConnectionContext,
 * while others identify their target only by integer ids.
 */
using System;
using System.ServiceModel;
using System.Xml.Linq;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.ISAService
{
    [ServiceContract]
    public interface IISAClientService
    {
        /// <summary>
        /// createIfNone and openAsNew travel as plain flags next to the ids, and the client type is
        /// an int here rather than an enum.
        /// </summary>
        [OperationContract]
        ExecutionResult<OpenResult> LockClient(int userId, int gameId, int clientTypeId, bool createIfNone, bool openAsNew);

        /// <summary>
        /// Search results come back as raw byte arrays, so client and service must agree on their
        /// encoding outside this contract.
        /// </summary>
        [OperationContract]
        ExecutionResult<byte[]> SearchPlayers(int gameId, int ttId, DateTime? birthdate, string firstname, string lastname);

        [OperationContract]
        ExecutionResult<XElement> GetStatsForPlayer(WebConnectionContext wcc, int playerId, int groupId, int tournamentTeamId);

        [OperationContract]
        ExecutionResult UpdateGameFile(WebConnectionContext wcc, byte[] gamefiledata);

        [OperationContract]
        ExecutionResult<byte[]> GetAvailableTeamOfficials(int gameId, int tournamentTeamGroupId);

        [OperationContract]
        ExecutionResult<byte[]> SearchReferee(int gameId, DateTime? birthdate, string textsearch);

        [OperationContract]
        ExecutionResult<byte[]> SearchSeasonReferees(DateTime? birthdate, string textsearch);

        [OperationContract]
        ExecutionResult PublishReport(WebConnectionContext wcc, int reportEnumId, byte[] data);

        /// <summary>
        /// changedAt is nullable, so a caller may send no timestamp at all.
        /// </summary>
        [OperationContract]
        ExecutionResult<byte[]> GetReportLogos(WebConnectionContext context, int gameId, int logoTypeId, DateTime? changedAt);

        [OperationContract]
        ExecutionResult<byte[]> GetTournamentLogos(WebConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt);
    }
}
