/*
 * Exposes report, logo, exception-logging and period-setup calls to the server through the
 * IServerConnection a subclass provides. Each method checks IsAvailable first and throws a
 * MessageException when there is no connection, then forwards to that connection, turning report
 * logo enum values into ids with ToId.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
namespace RENTELIO.Selderex.Client.Common.Impl.ServerConnection
{
    public abstract class ServerFunctionsBase : IServerFunctions
    {
        protected abstract IServerConnection ServerConnection { get; }

        /// <summary>
        /// Only tests that a connection object exists, not its status, so calls on a connection in
        /// Error still go through and may fail there.
        /// </summary>
        public bool IsAvailable => this.ServerConnection != null;

        public void PublishReport(int reporttype, byte[] data)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            this.ServerConnection.PublishReport(reporttype, data);
        }

        public byte[] GetReportLogo(int gameId, ReportEnums.ReportLogoType type, DateTime? changedAt)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return this.ServerConnection.GetReportLogo(gameId, type.ToId(), changedAt);
        }

        public byte[] GetTournamentGroupLogo(int tournamentGroup, ReportEnums.ReportLogoType type, DateTime? changedAt)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            // Team1 and Team2 logos are refused here and must be fetched with GetReportLogo and a
            // game id; every other type is looked up by tournament group id.
            if (type == ReportEnums.ReportLogoType.Team1 || type == ReportEnums.ReportLogoType.Team2)
                throw new MessageException("You need to use the method 'GetReportLogo' to get a logo of type {0} with a GameId as first parameter", type.ToString());

            return this.ServerConnection.GetTournamentLogo(tournamentGroup, type.ToId(), changedAt);
        }


        public void LogException(string message, string stacktrace)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            this.ServerConnection.LogException(message, stacktrace);
        }

        public void LogExceptions(List<string> messages)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            this.ServerConnection.LogExceptions(messages);
        }

        public List<PeriodSetup> GetGamePeriodParamaters()
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return this.ServerConnection.GetGamePeriodParamaters();
        }
    }
}
