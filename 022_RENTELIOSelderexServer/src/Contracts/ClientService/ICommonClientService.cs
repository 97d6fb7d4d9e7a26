/*
 * Declares the WCF operations shared by clients. They cover logging in and out, pinging, listing
 * seasons, venues and period setups, finding and opening games, and saving game file data with
 * clock state. They also publish reports, fetch logos and support contacts, and send client
 * exceptions to the server log. The login operations return a LoginResult carrying a
 * ConnectionContext, the type every other operation here takes first. Opening a game returns an
 * OpenResult that carries its own ConnectionContext.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Server.Contracts.ClientService
{
    [ServiceContract]
    public interface ICommonClientService
    {
        /// <summary>
        /// Receives the password as bytes together with a separate key byte array. Each login
        /// variant also receives the client's version info.
        /// </summary>
        [OperationContract]
        ExecutionResult<LoginResult> LoginEncrypted(string username, byte[] password, byte[] key, ClientVersionInfo clientVersionInfo);

        [OperationContract]
        ExecutionResult<LoginResult> LoginUi(string ui, ClientVersionInfo clientVersionInfo);

        /// <summary>
        /// Marked obsolete, so code calling it through this interface gets a compiler warning. It
        /// still remains an exposed operation.
        /// </summary>
        [Obsolete]
        [OperationContract]
        ExecutionResult<LoginResult> Login(string username, string password, ClientVersionInfo clientVersionInfo);

        [OperationContract]
        ExecutionResult Ping(ConnectionContext context);

        [OperationContract]
        ExecutionResult Logout(ConnectionContext context);

        [OperationContract]
        ExecutionResult<IList<Season>> Seasons(ConnectionContext context);

        [OperationContract]
        ExecutionResult<IList<Venue>> Venues(ConnectionContext context, int seasonid);

        [OperationContract]
        ExecutionResult<int> GetGameIdForCurrentSeason(ConnectionContext context, int gameNumber);

        [OperationContract]
        ExecutionResult<GameSearchResult> SearchGames(ConnectionContext context, GameSearchCriteria sc);

        [OperationContract]
        ExecutionResult BackupGameFile(ConnectionContext context, GameFile gamefile, bool waslocal);

        /// <summary>
        /// The three open variants share the game id and client type parameters, but only this one
        /// has the openAsNew flag. Each returns an OpenResult holding the game data and a context.
        /// </summary>
        [OperationContract]
        ExecutionResult<OpenResult> OpenGame(ConnectionContext context, int gameid, ClientEnums.Type clienttype, bool openAsNew);

        [OperationContract]
        ExecutionResult<OpenResult> OpenGameWeb(ConnectionContext context, int gameid, ClientEnums.Type clienttype);

        [OperationContract]
        ExecutionResult<OpenResult> OpenGameNoCreate(ConnectionContext context, int gameid, ClientEnums.Type clienttype);

        [OperationContract]
        ExecutionResult CloseGame(ConnectionContext context);

        /// <summary>
        /// Sends the whole game file as raw bytes together with the current GameClockMessage in a
        /// single call.
        /// </summary>
        [OperationContract]
        ExecutionResult UpdateGameFile(ConnectionContext context, byte[] gamefiledata, GameClockMessage gameclock);

        [OperationContract]
        ExecutionResult LogException(ConnectionContext context, string message, string stacktrace);

        [OperationContract]
        ExecutionResult LogExceptions(ConnectionContext context, List<string> messages);

        [OperationContract]
        ExecutionResult PublishReport(ConnectionContext context, int reporttype, byte[] data);

        /// <summary>
        /// changedAt is nullable so a caller can send no time at all. The same pattern is used for
        /// tournament logos.
        /// </summary>
        [OperationContract]
        ExecutionResult<byte[]> GetReportLogos(ConnectionContext context, int gameId, int logoTypeId, DateTime? changedAt);

        [OperationContract]
        ExecutionResult<byte[]> GetTournamentLogos(ConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt);

        [OperationContract]
        ExecutionResult<SupportContactInfo> GetSupportContactInfo(ConnectionContext context, int tournamentId);

        [OperationContract]
        ExecutionResult<List<PeriodSetup>> GetPeriodSetups(ConnectionContext context);
    }
}
