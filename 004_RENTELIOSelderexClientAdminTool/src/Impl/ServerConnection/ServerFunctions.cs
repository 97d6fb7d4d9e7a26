/*
 * Client-side facade for the admin-tool server operations. Every operation first checks
 * IsAvailable and, when it is false, throws a MessageException with "No connection to server";
 * otherwise it delegates to the IServerConnectionAdminTool connection. The connection must be
 * injected through SetServerConnection before any operation is called, and the same object is
 * exposed to the base class through the ServerConnection property. Results are passed back
 * unchanged, except in GetXSLFiles, which copies the returned entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.ServerConnection
{
    internal class ServerFunctions : ServerFunctionsBase, IAdminToolServerFunctions
    {
        /// <summary>
        /// Null until SetServerConnection runs; every operation below and the ServerConnection
        /// property read it.
        /// </summary>
        private IServerConnectionAdminTool serverconnection;

        /// <summary>
        /// Accepts the connection as given, replacing any previous one.
        /// </summary>
        public void SetServerConnection(IServerConnectionAdminTool connection)
        {
            this.serverconnection = connection;
        }

        #region IAdminToolServerFunctions
        public ConnectionContext RequestGameContext(int gameId, int clientTypeId)
        {
            // The availability check runs before the connection is touched, so an unavailable
            // server produces a MessageException rather than a proxy error.
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            // The shown ServerConnectionAdminTool also registers the returned context for
            // keep-alive pings.
            return serverconnection.RequestGameContext(gameId, clientTypeId);
        }
        public List<Season> GetAllSeasons()
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetAllSeasons();
        }
        public List<District> GetAllDistricts()
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetAllDistricts();
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament> GetTournaments(SearchCriteriaTournament sc)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetTournaments(sc);
        }
        public List<RENTELIO.Selderex.Server.Types.ClientService.Common.Group> GetGroups(int tournamentid)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetGroups(tournamentid);
        }

        public List<OutputFormat> GetOutputFormats(int groupid)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetOutputFormats(groupid);
        }

        public byte[] GetOutputXml(int groupid, StatEntityEnums.XmlDocumentType type)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetOutputXml(groupid, type);
        }

        public void PublishPDF(int groupId, byte[] data, int formatId)
        {
            // For write operations like this one, nothing is sent when unavailable; the exception
            // is thrown instead.
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            serverconnection.PublishPDF(groupId, data, formatId);
        }

        /// <summary>
        /// The optional changedAt timestamp is passed through unchanged, null included.
        /// </summary>
        public byte[] GetTournamentLogo(int tournamentGroupId, int logoTypeId, DateTime? changedAt)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetTournamentLogo(tournamentGroupId, logoTypeId, changedAt);
        }

        public byte[] FetchGamefile(int gameId, int clienttypeid)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.FetchGamefile(gameId, clienttypeid);
        }

        /// <summary>
        /// Game number, client type and file bytes go to the connection as given; no checks happen
        /// here beyond availability.
        /// </summary>
        public void ImportGamefile(int gamenumber, int clienttypeid, byte[] data)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            serverconnection.ImportGamefile(gamenumber,clienttypeid, data);
        }

        public void UpdateGroups(UpdateGroupsParameters parameters)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            serverconnection.UpdateGroups(parameters);
        }

        public void PostGameIds(PostWorkerParamters parameters)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            serverconnection.PostGameIds(parameters);
        }

        public List<IdName> GetXSLFiles()
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            // The entries are copied again into new IdName objects with the same three fields, so
            // callers get a new list rather than the connection's list instance.
            return serverconnection.GetXSLFiles().Select(x => new IdName() { Id = x.Id, Name = x.Name, Description = x.Description }).ToList();
        }

        public void InvalidateXSLFiles(List<int> xslFiles)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            serverconnection.InvalidateXSLFiles(xslFiles);
        }

        /// <summary>
        /// This and the next two methods are statistics reports, guarded the same way as the admin
        /// operations.
        /// </summary>
        public byte[] GetTournamentStatisticsXML(RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetTournamentStatisticsXML(sc);
        }

        public byte[] GetOverviewXML(RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetOverviewXML(sc);
        }

        public byte[] GetAnalysisReport(int groupId)
        {
            if (!IsAvailable)
                throw new MessageException("No connection to server");

            return serverconnection.GetAnalysisReport(groupId);
        }
        #endregion IAdminToolServerFunctions

        /// <summary>
        /// Lets the base class reach the connection; returns null until SetServerConnection has
        /// been called.
        /// </summary>
        protected override IServerConnection ServerConnection
        {
            get { return serverconnection; }
        }
    }
}
