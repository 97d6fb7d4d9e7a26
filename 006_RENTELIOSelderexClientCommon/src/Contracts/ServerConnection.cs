/*
 * Contracts for talking to the server. IServerConnection is the shared base: user and context,
 * logout, game search, opening, updating, backing up and closing a game, report publishing,
 * exception logging, logos and period setups. IServerConnectionAdminTool and IServerConnectionGame
 * each extend it with admin-side or in-game calls. IServerFunctions is a separate, smaller set
 * guarded by an IsAvailable flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IServerConnection
    {
        ServerUser User { get; }
        ConnectionContext Context { get; }
        /// <summary>
        /// User and Context are get-only here, so SetConnectionInfo is the only way this contract
        /// offers to set them, together with the client and OS versions.
        /// </summary>
        void SetConnectionInfo(ConnectionContext context, ServerUser user, Version clientversion, OperatingSystem osVersion);
        void Logout();
        void ThrowOut();

        //Common
        IList<Season> Seasons { get; }
        GameSearchResult SearchGames(GameSearchCriteria sc);
        /// <summary>
        /// Returns the game file as bytes for a game id and client type.
        /// </summary>
        byte[] OpenGame(int gameid, ClientEnums.Type clienttype, bool openAsNew);
        void CloseGame();
        /// <summary>
        /// Sends the whole game file bytes together with the clock message in one call.
        /// </summary>
        void UpdateGame(byte[] gamefile, GameClockMessage gameclock);
        void BackupGameFile(int gameid, bool waslocal, ClientEnums.Type type, byte[] gamefiledata);
        void PublishReport(int reporttype, byte[] data);
        void LogException(string message, string stacktrace);
        void LogExceptions(List<string> messages);
        /// <summary>
        /// Both logo calls take a nullable changedAt time and return bytes.
        /// </summary>
        byte[] GetTournamentLogo(int tournamentGroupId, int logoTypeId, DateTime? changedAt);
        byte[] GetReportLogo(int tournamentGroupId, int logoTypeId, DateTime? changedAt);
        List<PeriodSetup> GetGamePeriodParamaters();
        /// <summary>
        /// Returns the client-side ContactInfo dictionary keyed by contact type.
        /// </summary>
        ContactInfo GetSupportContactInfo(int tournamentId);
    }

    public interface IServerConnectionAdminTool : IServerConnection
    {
        /// <summary>
        /// Takes the client type as a plain int id, not the ClientEnums type used in the base
        /// contract.
        /// </summary>
        ConnectionContext RequestGameContext(int gameId, int clientTypeId);

        List<Season> GetAllSeasons();
        List<District> GetAllDistricts();
        /// <summary>
        /// Tournament and Group are qualified with the server namespace, so they resolve to the
        /// server types.
        /// </summary>
        List<Server.Types.ClientService.Common.Tournament> GetTournaments(SearchCriteriaTournament sc);
        List<Server.Types.ClientService.Common.Group> GetGroups(int tournamentid);
        List<OutputFormat> GetOutputFormats(int groupid);
        /// <summary>
        /// Returns XML for a group and document type as raw bytes.
        /// </summary>
        byte[] GetOutputXml(int groupid, StatEntityEnums.XmlDocumentType type);
        void PublishPDF(int groupId, byte[] data, int formatId);

        /// <summary>
        /// Import and fetch address a game by game number and client type id, not by game id.
        /// </summary>
        void ImportGamefile(int gamenumber, int clienttypeid, byte[] data);
        byte[] FetchGamefile(int gamenumber, int clienttypeid);

        void UpdateGroups(UpdateGroupsParameters parameters);
        List<Types.Base.IdName> GetXSLFiles();
        void InvalidateXSLFiles(List<int> fileIds);

        byte[] GetTournamentStatisticsXML(GameSearchCriteria sc);
        byte[] GetOverviewXML(GameSearchCriteria sc);
        void PostGameIds(PostWorkerParamters param);
        byte[] GetAnalysisReport(int groupId);
    }

    /// <summary>
    /// In-game lookups: players by criteria, a team's officials, referees by last name, club tags,
    /// one player's stats as XML, and changed preliminary rosters.
    /// </summary>
    public interface IServerConnectionGame : IServerConnection
    {
        List<AvailablePlayer> GetAvailablePlayers(SearchCriteriaPlayer sc);
        List<AvailableTeamOfficial> GetAvailableTeamOfficials(int teamid);
        List<AvailableReferee> SearchReferee(string lastnamesearch, bool includeall);
        List<ClubTag> GetAvailableClubTags(int teamid);
        XElement GetStatsForPlayer(int playerId, int groupId, int tournamentTeamId);
        GamePreliminaryRosterModel GetChangedPreliminaryRosters(int teamGroupId);
    }

    /// <summary>
    /// Overlaps the base connection's report, logging and period calls. Logos are keyed by game id
    /// or tournament group with a ReportLogoType enum instead of an int id.
    /// </summary>
    public interface IServerFunctions
    {
        bool IsAvailable { get; }
        void PublishReport(int reporttype, byte[] data);
        byte[] GetReportLogo(int gameId, ReportEnums.ReportLogoType type, DateTime? changedAt);
        byte[] GetTournamentGroupLogo(int tournamentGroup, ReportEnums.ReportLogoType type, DateTime? changedAt);
        void LogException(string message, string stacktrace);
        void LogExceptions(List<string> messages);

        List<PeriodSetup> GetGamePeriodParamaters();
    }
}
