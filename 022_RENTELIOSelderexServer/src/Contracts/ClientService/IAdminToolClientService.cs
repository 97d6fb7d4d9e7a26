/*
 * Declares the WCF operations the admin tool calls on the server. They look up seasons, districts,
 * tournaments, groups and games, fetch and import game files, publish PDFs, manage XSL files and
 * request recalculation work for groups and games. Every operation takes a ConnectionContext as
 * its first argument. Each returns an ExecutionResult, generic where data comes back, so a caller
 * reads both the outcome and the payload from one wrapper.
 */
using System.Collections.Generic;
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.ClientService
{
    [ServiceContract]
    public interface IAdminToolClientService
    {
        /// <summary>
        /// Returns a ConnectionContext rather than a data payload. It is built from the caller's
        /// context plus a game id and a client type id.
        /// </summary>
        [OperationContract]
        ExecutionResult<ConnectionContext> RequestGameContext(ConnectionContext context, int gameId, int clientTypeId);

        [OperationContract]
        ExecutionResult<List<Season>> GetAllSeasons(ConnectionContext context);

        [OperationContract]
        ExecutionResult<List<District>> GetAllDistricts(ConnectionContext context);

        [OperationContract]
        ExecutionResult<List<Tournament>> GetTournaments(ConnectionContext context, SearchCriteriaTournament sc);

        [OperationContract]
        ExecutionResult<List<Group>> GetGroups(ConnectionContext context, int tournamentid);

        [OperationContract]
        ExecutionResult<GameSearchResult> SearchGames(ConnectionContext context, GameSearchCriteria sc);

        /// <summary>
        /// The XML document comes back as raw bytes, so decoding it is the caller's job.
        /// </summary>
        [OperationContract]
        ExecutionResult<byte[]> GetStatEntityXML(ConnectionContext context, int entityId, int xmlDocId);

        [OperationContract]
        ExecutionResult<List<OutputFormat>> GetOutputFormats(ConnectionContext context, int groupid);

        [OperationContract]
        ExecutionResult PublishPDF(ConnectionContext context, int groupId, byte[] data, int formatId);

        [OperationContract]
        ExecutionResult<byte[]> FetchGamefile(ConnectionContext context, int gamenumber, int clienttypeid);

        [OperationContract]
        ExecutionResult ImportGameFile(ConnectionContext context, int gameid, int gamefiletype, byte[] gamefiledata);

        /// <summary>
        /// UpdateGroupsParameters and PostWorkerParamters are marked [Serializable] rather than
        /// [DataContract]. The serializer therefore writes their property backing fields, and
        /// renaming a property changes the message shape both sides must agree on.
        /// </summary>
        [OperationContract]
        ExecutionResult UpdateGroups(ConnectionContext context, UpdateGroupsParameters parameters);

        [OperationContract]
        ExecutionResult<List<XSLFile>> GetXSLFiles(ConnectionContext context);

        [OperationContract]
        ExecutionResult InvalidateXSLFiles(ConnectionContext context, List<int> files);

        [OperationContract]
        ExecutionResult PostGameIds(ConnectionContext context, PostWorkerParamters param);
    }
}
