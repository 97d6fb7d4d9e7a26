/*
 * Declares the admin-tool operations the client can call on the server: reading seasons,
 * districts, tournaments, groups, games and XSL files, moving game files and PDFs as byte arrays,
 * and updating groups. Every member takes a ConnectionContext as its first argument.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface IAdminToolClientProxy
    {
        /// <summary>
        /// Returns the context wrapped in ExecutionResult, so callers can check the outcome before
        /// using it; the getters below return bare lists or values.
        /// </summary>
        ExecutionResult<ConnectionContext> RequestGameContext( ConnectionContext context, int gameId, int clientTypeId );

        List<Season> GetAllSeasons( ConnectionContext context );

        List<District> GetAllDistricts( ConnectionContext context );

        List<Tournament> GetTournaments( ConnectionContext context, SearchCriteriaTournament sc );

        List<Group> GetGroups( ConnectionContext context, int tournamentid );

        GameSearchResult SearchGames( ConnectionContext context, GameSearchCriteria sc );

        byte[] GetStatEntityXml( ConnectionContext context, int groupid, StatEntityEnums.XmlDocumentType type );

        List<OutputFormat> GetOutputFormats( ConnectionContext context, int groupid );

        ExecutionResult PublishPDF( ConnectionContext context, int groupId, byte[] data, int formatId );

        /// <summary>
        /// Fetching gives back the file bytes inside ExecutionResult; ImportGameFile takes bytes
        /// for the same game number and client type.
        /// </summary>
        ExecutionResult<byte[]> FetchGamefile( ConnectionContext context, int gamenumber, int clienttypeid );

        ExecutionResult ImportGameFile( ConnectionContext context, int gamenumber, int clienttypeid, byte[] data );

        ExecutionResult UpdateGroups( ConnectionContext context, UpdateGroupsParameters parameters );

        List<XSLFile> GetXSLFiles( ConnectionContext context );

        ExecutionResult InvalidateXSLFiles( ConnectionContext context, List<int> files );

        ExecutionResult PostGameIds(ConnectionContext context, PostWorkerParamters param);
    }
}
