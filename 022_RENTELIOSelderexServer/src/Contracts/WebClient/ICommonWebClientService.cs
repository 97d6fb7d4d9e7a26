/*
 * Groups operations shared by web clients. RequestContext takes credentials and a client version,
 * and OpenGame takes a ConnectionContext and a game id. The remaining calls work from a
 * WebConnectionContext.
 */
using System;
using System.ServiceModel;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.WebClientService.Game;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.WebClient
{
    [ServiceContract]
    public interface ICommonWebClientService
    {
        /// <summary>
        /// The password is passed as bytes with a separate iv argument. The result carries only a
        /// nullable DateTime besides the outcome.
        /// </summary>
        [OperationContract]
        ExecutionResult<DateTime?> RequestContext(string username, byte[] password, byte[] iv, int versionMajor, int versionMinor);

        /// <summary>
        /// Unlike IISAClientService.LockClient, this method takes the client type as a
        /// ClientEnums.Type value rather than an int.
        /// </summary>
        [OperationContract]
        ExecutionResult<OpenResult> OpenGame(ConnectionContext cc, int gameId, ClientEnums.Type clientTypeId, bool createIfNone, bool openAsNew);

        [OperationContract]
        ExecutionResult ReleaseClient(WebConnectionContext wcc);

        [OperationContract]
        ExecutionResult<GameInformation> GetGameInformation(WebConnectionContext wcc);

        [OperationContract]
        ExecutionResult<System.Collections.Generic.List<PlayerInGame>> GetPlayersInGame(WebConnectionContext wcc, int tournamentTeamGroupId);
    }
}
