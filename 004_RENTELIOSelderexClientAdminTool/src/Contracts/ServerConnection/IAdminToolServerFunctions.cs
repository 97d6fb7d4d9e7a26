using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Types.Base;
using AdminToolOutput=RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection
{
    /// <summary>
    /// Server calls used by the admin tool on top of the shared server functions.
    /// SetServerConnection takes the admin tool connection that the remaining calls go through.
    /// Game files are fetched and imported as raw bytes keyed by game number and client type id,
    /// and output XML, tournament statistics, overview and analysis report data also come back as
    /// byte arrays for the caller to decode. PublishPDF takes a plain format id here, while the
    /// output service passes a format object.
    /// </summary>
    public interface IAdminToolServerFunctions: IServerFunctions
    {
        /// <summary>
        /// Set a server connection...
        /// </summary>
        /// <param name="connection"></param>
        void SetServerConnection(IServerConnectionAdminTool connection);

        /// <summary>
        /// Opens connection to server and requests the game context ..
        /// </summary>
        /// <param name="gameId"></param>
        /// <returns></returns>
        ConnectionContext RequestGameContext(int gameId, int clientTypeId);

        /// <summary>
        /// Get all seasons.
        /// </summary>
        /// <returns></returns>
        List<Season> GetAllSeasons();

        /// <summary>
        /// Get all districts
        /// </summary>
        /// <returns></returns>
        List<District> GetAllDistricts();

        /// <summary>
        /// Get all tournaments per search criteria.
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        List<Tournament> GetTournaments(SearchCriteriaTournament sc);

        /// <summary>
        /// Get all groups for one tournament
        /// </summary>
        /// <returns></returns>
        List<Group> GetGroups(int tournamentid);

        /// <summary>
        /// Get the possible output formats ...
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        List<AdminToolOutput> GetOutputFormats(int groupid);

        /// <summary>
        /// Get the Xml for one kind of staunteffiectivness artifact.
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        byte[] GetOutputXml(int groupid, StatEntityEnums.XmlDocumentType type);

        /// <summary>
        /// Publish a PDF ...
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="data"></param>
        /// <param name="formatId"></param>
        void PublishPDF(int groupId, byte[] data, int formatId);

        /// <summary>
        /// Request the GameFile ...
        /// </summary>
        /// <param name="gamenumber"></param>
        /// <param name="clienttypeid"></param>
        /// <returns></returns>
        byte[] FetchGamefile(int gamenumber, int clienttypeid);

        /// <summary>
        /// Import the GameFile ...
        /// </summary>
        /// <param name="gamenumber"></param>
        /// <param name="clienttypeid"></param>
        /// <param name="data"></param>
        void ImportGamefile(int gamenumber, int clienttypeid, byte[] data);

        /// <summary>
        /// Update Groups from the eSports-Session ...
        /// </summary>
        /// <param name="parameters"></param>
        void UpdateGroups(UpdateGroupsParameters parameters);

        /// <summary>
        /// Load the XSL list ...
        /// </summary>
        /// <returns></returns>
        List<IdName> GetXSLFiles();

        /// <summary>
        /// Invalidate (delete) the XSL list ...
        /// </summary>
        /// <param name="xslFiles"></param>
        void InvalidateXSLFiles(List<int> xslFiles);

        /// <summary>
        /// Post given GameIds distributed to the chosen number of workers...
        /// </summary>
        /// <param name="parameters"></param>
        void PostGameIds(PostWorkerParamters parameters);


        /// <summary>
        /// Get the ByteArray for the the TournamentStatistics Xml ...
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        byte[] GetTournamentStatisticsXML(GameSearchCriteria sc);

        /// <summary>
        /// Get the Byte Array for the Overview-XML ...
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        byte[] GetOverviewXML(GameSearchCriteria sc);


        /// <summary>
        /// Get the binary data for the analysis report...
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        byte[] GetAnalysisReport(int groupId);





    }
}
