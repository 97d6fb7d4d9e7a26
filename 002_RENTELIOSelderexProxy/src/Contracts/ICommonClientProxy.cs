/*
 * Declares the common client operations against the server. Login takes credentials plus the
 * client and operating-system versions. Every other member takes a ConnectionContext. They cover
 * session upkeep, season and venue lookup, game search, opening and closing games, sending game
 * files and reports, fetching logos, and logging client exceptions.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface ICommonClientProxy
    {
        /// <summary>
        /// Login is the only member here without a ConnectionContext parameter.
        /// </summary>
        LoginResult Login( string username, string password, Version clientversion, OperatingSystem osVersion);

        void Ping( ConnectionContext context );

        void Logout( ConnectionContext context );

        IList<Season> Seasons( ConnectionContext context );

        IList<Venue> Venues( ConnectionContext context, int seasonid );

        GameSearchResult SearchGames( ConnectionContext context, GameSearchCriteria sc );

        void BackupGameFile( ConnectionContext context, GameFile gamefile, bool waslocal);

        /// <summary>
        /// OpenGame carries an openAsNew flag; OpenGameNoCreate has no such flag and otherwise
        /// takes the same game id and client type.
        /// </summary>
        OpenResult OpenGame( ConnectionContext context, int gameid, ClientEnums.Type type, bool openAsNew );

        OpenResult OpenGameNoCreate( ConnectionContext context, int gameid, ClientEnums.Type type );

        void CloseGame( ConnectionContext context );

        void UpdateGameFile( ConnectionContext context, byte[] gamefiledata, GameClockMessage gameclock );

        void PublishReport( ConnectionContext context, int reporttype, byte[] data );

        /// <summary>
        /// changedAt is nullable, so callers may pass no timestamp at all.
        /// </summary>
        byte[] GetReportLogo( ConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt );

        byte[] GetTournamentLogo( ConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt );

        void LogException(ConnectionContext context, string message, string stacktrace);

        /// <summary>
        /// Takes a batch of messages with no stack traces, unlike LogException, which sends one
        /// message with its stack trace.
        /// </summary>
        void LogExceptions(ConnectionContext context, List<string> messages);

        List<PeriodSetup> GetGamePeriodParameters(ConnectionContext context);

        SupportContactInfo GetSupportContactInfo(ConnectionContext context, int tournamentGroupId);
    }
}
