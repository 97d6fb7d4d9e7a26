/*
 * Admin-tool client connection that forwards each server operation through either an admin proxy
 * or a statistics proxy, always passing the current session Context. Game contexts obtained
 * through RequestGameContext are remembered with their game id, so the periodic timeout handler
 * can keep them alive too. On each timeout the main session is pinged first. If the server reports
 * it is no longer logged on, a fresh login replaces Context. Afterwards every remembered game
 * context is pinged and, when expired, reopened with the main Context. All calls to the common
 * proxy are made under a lock on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using static RENTELIO.Types.Enums.ConnectionEnums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.ServerConnection
{
    internal class ServerConnectionAdminTool : ServerConnectionBase, IServerConnectionAdminTool
    {
        /// <summary>
        /// Serves the admin-tool operations; the statistics proxy below serves only the three
        /// statistics report methods at the end.
        /// </summary>
        private IAdminToolClientProxy _Proxy;
        private IStatisticsClientProxy _StatisticsClientProxy;

        /// <summary>
        /// Maps each game connection context to the game id it was opened for, so an expired
        /// context can be reopened for the same game; on reconnect the key is replaced and the id
        /// stays.
        /// </summary>
        private Dictionary<ConnectionContext, int> GameContexts = new Dictionary<ConnectionContext, int>();

        public ServerConnectionAdminTool(IAdminToolClientProxy tcp, IStatisticsClientProxy stp)
        {
            _Proxy = tcp;
            _StatisticsClientProxy = stp;
        }

        /// <summary>
        /// Keep-alive handler: failures are not thrown out but reported through the connection
        /// status, carrying the exception message.
        /// </summary>
        protected override void OnTimeout()
        {
            try
            {
                lock (this)
                {
                    _CommonClientProxy.Ping(Context);
                }
                SetConnectionStatus(ConnectionStatus.Remote);
            }
            catch (NotLoggedOnException) // Session expired
            {
                // A NotLoggedOnException means the main session expired, so log in again; if that
                // also fails the status becomes Error.
                try
                {
                    reconnect();
                }
                catch (Exception ex)
                {
                    SetConnectionStatus(ConnectionStatus.Error, ex.Message);
                }
                        
            }

            catch (Exception ex)
            {
                SetConnectionStatus(ConnectionStatus.Error, ex.Message);
            }

            // check game contexts as well
            if (GameContexts == null || !GameContexts.Any())
                return;

            // Iterates over a copy of the keys because OnReconnect removes the old key and adds a
            // new one, which would invalidate an enumerator over the live dictionary.
            foreach (ConnectionContext context in GameContexts.Keys.ToList())
            {
                try
                {
                    lock (this)
                    {
                        _CommonClientProxy.Ping(context);
                    }
                }
                catch (NotLoggedOnException) // Session expired
                {
                    try
                    {
                        // Game sessions are reopened with the main Context, so this relies on the
                        // main session having been checked or renewed above; a failure for one
                        // game only sets Error and the loop goes on with the next.
                        OnReconnect(context);
                    }
                    catch (Exception ex)
                    {
                        SetConnectionStatus(ConnectionStatus.Error, ex.Message);
                    }
                }

                catch (Exception ex)
                {
                    SetConnectionStatus(ConnectionStatus.Error, ex.Message);
                }
            }
        }

        /// <summary>
        /// Logs in again with the stored user's credentials plus client and OS version; exceptions
        /// propagate to the caller, which in OnTimeout turns them into an Error status.
        /// </summary>
        protected void reconnect()
        {
            lock (this)
            {
                var loginresult = _CommonClientProxy.Login(User.LoginName, User.Password, _ClientVersion, _OSVersion);
                // Every later request sends Context, so the one from the login result replaces the
                // expired one before anything else runs.
                Context = loginresult.Context;
            }
            OnReconnect();
            SetConnectionStatus(ConnectionStatus.Remote);
        }

        /// <summary>
        /// Reopens the game behind an expired game context and re-keys the map, e.g. if context A
        /// was stored for game 42 and OpenGame returns context B, the map then holds B mapped to 42
        /// and A is gone. An unregistered context is ignored.
        /// </summary>
        protected void OnReconnect(ConnectionContext context)
        {
            lock (this)
            {
                if (!GameContexts.ContainsKey(context))
                    return;
                int gameid = GameContexts[context];

                // OpenGame is called with the main session Context, not with the expired game
                // context.
                var opengame = _CommonClientProxy.OpenGame(Context, gameid, ClientType, false);
                // Removing before adding keeps Add from throwing on a duplicate key if the server
                // hands back a context equal to the old one.
                GameContexts.Remove(context);
                GameContexts.Add(opengame.Context, gameid);
            }
        }
        #region IServerConnectionAdminTool

        /// <summary>
        /// Obtains a context for one game and registers it so OnTimeout keeps it alive.
        /// </summary>
        public ConnectionContext RequestGameContext(int gameId, int clientTypeId)
        {
            return Execute<ConnectionContext>(() =>
            {
                var res = _Proxy.RequestGameContext(Context, gameId, clientTypeId);

                // Registration happens inside the Execute callback, after the server call
                // returned; Dictionary.Add throws if the same context is already registered.
                GameContexts.Add(res.Value, gameId);

                return res.Value;
            });
        }
        /// <summary>
        /// This and the following read methods pass the main session Context and return the proxy's
        /// result unchanged.
        /// </summary>
        public List<Season> GetAllSeasons()
        {
            return Execute<List<Season>>(() =>
                _Proxy.GetAllSeasons(Context)
            );
        }
        public List<District> GetAllDistricts()
        {
            return Execute<List<District>>(() =>
                _Proxy.GetAllDistricts(Context)
            );
        }
        public List<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament> GetTournaments(SearchCriteriaTournament sc)
        {
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament>>(() =>
                _Proxy.GetTournaments(Context, sc)
            );
        }

        public List<RENTELIO.Selderex.Server.Types.ClientService.Common.Group> GetGroups(int tournamentid)
        {
            return Execute<List<RENTELIO.Selderex.Server.Types.ClientService.Common.Group>>(() =>
                _Proxy.GetGroups(Context, tournamentid)
            );
        }

        public List<OutputFormat> GetOutputFormats(int groupid)
        {
            return Execute<List<OutputFormat>>(() =>
                _Proxy.GetOutputFormats(Context, groupid)
            );
        }

        /// <summary>
        /// Forwards the group id and document type to the proxy's GetStatEntityXml and returns the
        /// raw bytes.
        /// </summary>
        public byte[] GetOutputXml(int groupid, StatEntityEnums.XmlDocumentType type)
        {
            return Execute<byte[]>(() =>
                 _Proxy.GetStatEntityXml(Context, groupid, type)
                );
        }

        public void PublishPDF(int groupId, byte[] data, int formatId)
        {
            Execute(() =>
                 _Proxy.PublishPDF(Context, groupId, data, formatId)
                );
        }

        /// <summary>
        /// The admin proxy returns an ExecutionResult wrapper here, so its Value is unwrapped after
        /// Execute returns.
        /// </summary>
        public byte[] FetchGamefile(int gameId, int clienttypeid)
        {
            return Execute<ExecutionResult<byte[]>>(() => 
                _Proxy.FetchGamefile(Context, gameId, clienttypeid)
                ).Value;
        }

        public void ImportGamefile(int gamenumber, int clienttypeid, byte[] data)
        {
            Execute(() =>
                 _Proxy.ImportGameFile(Context, gamenumber, clienttypeid, data)
                );
        }

        public void UpdateGroups(UpdateGroupsParameters parameters)
        {
            Execute(() =>
                 _Proxy.UpdateGroups(Context, parameters)
                );
        }

        public List<IdName> GetXSLFiles()
        {
            // Each entry is copied into a new IdName holding only Id, Name and Description.
            return Execute<List<IdName>>(() =>
                 _Proxy.GetXSLFiles(Context).Select(x => new IdName() { Id = x.Id, Name = x.Name, Description = x.Description }).ToList()
                );
        }

        public void InvalidateXSLFiles(List<int> fileIds)
        {
            Execute(() =>
                 _Proxy.InvalidateXSLFiles(Context, fileIds)
                );
        }

        public void PostGameIds(PostWorkerParamters param)
        {
            Execute(() =>
                _Proxy.PostGameIds(Context, param)
                );
        }

        /// <summary>
        /// This and the next two methods go through the statistics proxy instead of the admin
        /// proxy, still with the main session Context.
        /// </summary>
        public byte[] GetTournamentStatisticsXML(RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc)
        {
            return Execute<byte[]>(() =>
                _StatisticsClientProxy.GetTournamentStatisticsXML(Context, sc)
                );
        }

        public byte[] GetOverviewXML(RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc)
        {
            return Execute<byte[]>(() =>
                _StatisticsClientProxy.GetOverviewXML(Context, sc)
                );
        }

        public byte[] GetAnalysisReport(int groupId)
        {
            return Execute<byte[]>(() =>
                _StatisticsClientProxy.GetAnalysisReport(Context, groupId)
            );
        }

        #endregion IServerConnectionAdminTool
    }
}
