/*
 * Keeps one logged-in session to the game server for a client and routes server calls through it.
 * Calls go through Execute, which serialises them on a lock on this object, tries again after a
 * reconnect or other failure, and reports lasting failure through a published connection-status
 * event. Game file updates are not sent directly: UpdateGame puts them on the inherited queue, and
 * OnObject later sends the most recent pair, while OnTimeout pings the server. SetConnectionInfo
 * must run before any call, since it supplies the context and credentials and calls Start; Logout
 * and ThrowOut close the info client and wait on Join.
 */
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Selderex.Types.Utility.Threading;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
namespace RENTELIO.Selderex.Client.Common.Impl.ServerConnection
{
    public abstract class ServerConnectionBase : SingleObjectQueue<Tuple<byte[], GameClockMessage>>, IServerConnection
    {
        /// <summary>
        /// Delay in milliseconds that OnObject passes to Thread.Sleep before each send.
        /// </summary>
        protected const int SleepTime = 500;
        /// <summary>
        /// Total attempts Execute makes, not extra retries: with 2, a call runs once, and after a
        /// failure runs a second time before the status turns to Error.
        /// </summary>
        private const int RetryCount = 2;

        private IEventAggregator _EventAggregator;
        protected ICommonClientProxy _CommonClientProxy;
        private IInfoClient _InfoClient;
        protected Version _ClientVersion;
        protected OperatingSystem _OSVersion;
        /// <summary>
        /// Most recent game file and clock pair, resent by OnReconnect and OnObject when no newer
        /// pair is queued. OpenGame sets it with a null clock, and CloseGame clears it together
        /// with OpenGameId.
        /// </summary>
        private Tuple<byte[], GameClockMessage> _LastMessage;


        public ServerConnectionBase()
        {
            Interval = 20;
            ClientType = Base.Enums.ClientEnums.Type.None;
        }


        /// <summary>
        /// Called by the Unity container; the event aggregator set here is needed by
        /// SetConnectionStatus, so this must have run before SetConnectionInfo publishes its first
        /// status.
        /// </summary>
        [InjectionMethod]
        public void InjectServices(IEventAggregator ea,
                                   ICommonClientProxy cop,
                                   IInfoClient infoclient)
        {
            _EventAggregator = ea;
            _CommonClientProxy = cop;
            _InfoClient = infoclient;
        }

        /// <summary>
        /// Stores the context and credentials that reconnect later reuses, publishes Remote status,
        /// and only then calls Start, so the context is in place before any timeout or object
        /// callback runs.
        /// </summary>
        public void SetConnectionInfo(ConnectionContext context, ServerUser user, Version clientversion,OperatingSystem osVersion)
        {
            this.Context = context;
            this.User = user;
            _ClientVersion = clientversion;
            this._OSVersion = osVersion;

            SetConnectionStatus(ConnectionEnums.ConnectionStatus.Remote);

            Start();
        }

        public ConnectionContext Context { get; protected set; }
        public ServerUser User { get; private set; }
        /// <summary>
        /// Set by OpenGame and cleared by CloseGame; while it has a value, OnReconnect reopens this
        /// game after a new login.
        /// </summary>
        protected int? OpenGameId { get; set; }
        protected Base.Enums.ClientEnums.Type ClientType { get; set; }

        /// <summary>
        /// Volatile so the ConnectionStatus getter can read it without the lock that
        /// SetConnectionStatus takes for writes.
        /// </summary>
        private volatile ConnectionEnums.ConnectionStatus connectionstatus;
        protected ConnectionEnums.ConnectionStatus ConnectionStatus { get { return connectionstatus; } }

        /// <summary>
        /// Publishes only on a real change or when error text is given: Remote to Remote with no
        /// text is dropped, but Error with a message is published every time. The event is
        /// published after the lock is released.
        /// </summary>
        protected void SetConnectionStatus(ConnectionEnums.ConnectionStatus newstatus, string errortext = null)
        {
            lock (this)
            {
                if (newstatus == connectionstatus && errortext.IsNullOrEmpty())
                    return;

                connectionstatus = newstatus;
            }

            ConnectionStatusChangedEvent ev = _EventAggregator.GetEvent<ConnectionStatusChangedEvent>();

            ev.Publish(new ConnectionStatusChangedEvent() { Reason = errortext, Status = this.ConnectionStatus });
        }

        /// <summary>
        /// Logs in again with the stored login name and password, replaces the context, reopens any
        /// open game, and only then reports Remote; an exception from login or reopen propagates to
        /// the caller, which records it as Error.
        /// </summary>
        protected void reconnect()
        {
            lock (this)
            {
                LoginResult loginresult = _CommonClientProxy.Login(this.User.LoginName, this.User.Password, _ClientVersion, this._OSVersion);
                this.Context = loginresult.Context;
            }

            OnReconnect();

            SetConnectionStatus(ConnectionEnums.ConnectionStatus.Remote);
        }

        /// <summary>
        /// Reopens the game, not as new, under the fresh context and resends the newest queued
        /// pair, or else the stored last pair, so the server's game file catches up after the lost
        /// session. OpenGame sets _LastMessage whenever it sets OpenGameId.
        /// </summary>
        protected void OnReconnect()
        {
            if (!OpenGameId.HasValue)return;

            lock (this)
            {
                OpenResult result = _CommonClientProxy.OpenGame(Context, OpenGameId.Value, ClientType, false);
                Context = result.Context;
                byte[] gamedata = result.GameData.DeCompress();
                this.User.HasTemplateOrGroupAccess = result.TemplateOrGroupAccess;
                Tuple<byte[], GameClockMessage> gameclockupdate = GetNowait();

                if (gameclockupdate != null)
                    _LastMessage = gameclockupdate;

                _CommonClientProxy.UpdateGameFile(Context, _LastMessage.Item1, _LastMessage.Item2);
            }
        }

        /// <summary>
        /// Pings under the lock; success reports Remote, which publishes only if the status was
        /// something else. A lost login triggers one reconnect, whose failure sets Error; any other
        /// exception sets Error with its message.
        /// </summary>
        protected override void OnTimeout()
        {
            try
            {
                lock (this)
                {
                    _CommonClientProxy.Ping(Context);
                }

                SetConnectionStatus(ConnectionEnums.ConnectionStatus.Remote);
            }
            catch (NotLoggedOnException)
            {
                try
                {
                    reconnect();
                }
                catch (Exception x)
                {
                    SetConnectionStatus(ConnectionEnums.ConnectionStatus.Error, x.Message);
                }

                return;
            }
            catch (Exception x)
            {
                SetConnectionStatus(ConnectionEnums.ConnectionStatus.Error, x.Message);
            }
        }

        /// <summary>
        /// Waits SleepTime, then sends the pair from GetNowait, or resends _LastMessage when that
        /// returns null. Any exception is swallowed here; when Execute runs out of attempts it has
        /// already set Error before throwing.
        /// </summary>
        protected override void OnObject()
        {
            try
            {
                try
                {
                    // An interrupt during the wait is ignored and the send still goes ahead.
                    Thread.Sleep(SleepTime);
                }
                catch (ThreadInterruptedException)
                {

                }

                Execute(() =>
                {
                    Tuple<byte[], GameClockMessage> gameclockupdate = GetNowait();
                    if (gameclockupdate != null)
                        _LastMessage = gameclockupdate;

                    _CommonClientProxy.UpdateGameFile(Context, _LastMessage.Item1, _LastMessage.Item2);
                });
            }
            catch { }
        }

        private void Put(byte[] gamefile, GameClockMessage gameclock)
        {
            Put(new Tuple<byte[], GameClockMessage>(gamefile, gameclock));
        }
       

        /// <summary>
        /// Closes the info client and waits on Join for the inherited worker before logging out on
        /// the server under the lock; this logout call does not get the retries of Execute.
        /// </summary>
        public void Logout()
        {
            _InfoClient.Close();
            ClientType = Base.Enums.ClientEnums.Type.None;
            base.Join(1000);

            lock (this)
            {
                _CommonClientProxy.Logout(Context);
            }
        }

        /// <summary>
        /// Same shutdown as Logout, but no logout is sent to the server.
        /// </summary>
        public void ThrowOut()
        {
            _InfoClient.Close();
            ClientType = Base.Enums.ClientEnums.Type.None;
            base.Join(1000);
        }


        private IList<Season> seasons;
        /// <summary>
        /// Fetched once and cached; a failed fetch throws and leaves the cache null, so the next
        /// access tries again.
        /// </summary>
        public IList<Season> Seasons
        {
            get
            {
                if (seasons == null)
                    seasons = this.Execute(() => _CommonClientProxy.Seasons(this.Context));

                return seasons;
            }
        }

        public GameSearchResult SearchGames(GameSearchCriteria sc)
        {
            return this.Execute(() => _CommonClientProxy.SearchGames(this.Context, sc));
        }

        public void BackupGameFile(int gameid, bool waslocal, Base.Enums.ClientEnums.Type type, byte[] gamefiledata)
        {
            Execute(() => 
            {
                GameFile sgame = new GameFile() { GameId = gameid, Type = type, GameFileData = gamefiledata};
                _CommonClientProxy.BackupGameFile(this.Context, sgame, waslocal); 
            });
        }

        public void PublishReport(int reporttype, byte[] data)
        {
            Execute(() => _CommonClientProxy.PublishReport(Context, reporttype, data));
        }

        public byte[] GetReportLogo(int gameId, int logoTypeId, DateTime? changedAt)
        {
            return this.Execute(() => _CommonClientProxy.GetReportLogo(this.Context, gameId, logoTypeId, changedAt));
        }

        public List<PeriodSetup> GetGamePeriodParamaters()
        {
            return this.Execute(() => _CommonClientProxy.GetGamePeriodParameters(this.Context));
        }

        public byte[] GetTournamentLogo(int tournamentGroupId, int logoTypeId, DateTime? changedAt)
        {
            return this.Execute(() => _CommonClientProxy.GetTournamentLogo(this.Context, tournamentGroupId, logoTypeId, changedAt));
        }

        public Client.Common.CommonTypes.Support.ContactInfo GetSupportContactInfo(int tournamentId)
        {
            return this.Execute(() => 
            {
                SupportContactInfo info = _CommonClientProxy.GetSupportContactInfo(this.Context, tournamentId);

                // A null result from the server gives null rather than a translated object.
                if (info == null) return null;

                return info.Translate();
            });
        }

        /// <summary>
        /// Records the game id, client type and decompressed data as the last message with a null
        /// clock, so a reconnect before any UpdateGame resends the game as opened. The caller
        /// receives the decompressed bytes.
        /// </summary>
        public byte[] OpenGame(int gameid, Base.Enums.ClientEnums.Type clienttype, bool openAsNew)
        {
            return this.Execute(() => 
            {
                OpenResult result = _CommonClientProxy.OpenGame(Context, gameid, clienttype, openAsNew);
                this.Context = result.Context;
                byte[] gamedata = result.GameData.DeCompress();
                this.User.HasTemplateOrGroupAccess = result.TemplateOrGroupAccess;
                _LastMessage = new Tuple<byte[], GameClockMessage>(gamedata, null);
                this.OpenGameId = gameid;
                this.ClientType = clienttype;

                return gamedata;
            });
        }

        /// <summary>
        /// Clears the state OpenGame set, so OnReconnect no longer reopens a game.
        /// </summary>
        public void CloseGame()
        {
            Execute(() => 
            {
                _InfoClient.Close();
                _CommonClientProxy.CloseGame(Context);
                _LastMessage = null;                               
                this.OpenGameId = null;
                ClientType = Base.Enums.ClientEnums.Type.None;
            });
        }

        /// <summary>
        /// Only queues the pair; the server call is made later in OnObject.
        /// </summary>
        public void UpdateGame(byte[] gamefile, GameClockMessage gameclock)
        {
            Put(gamefile, gameclock);
        }

        public void LogException(string message, string stacktrace)
        {
            Execute(() => _CommonClientProxy.LogException(Context, message, stacktrace));
        }

        public void LogExceptions(List<string> messages)
        {
            Execute(() => _CommonClientProxy.LogExceptions(Context, messages));
        }

        /// <summary>
        /// Runs f under the lock for up to RetryCount attempts. With 2: the first attempt throws
        /// NotLoggedOnException, reconnect succeeds, count drops to 1, and the second attempt
        /// returns the result. A MessageException from f is rethrown at once, with no status
        /// change. After two failed attempts the status becomes Error and a MessageException
        /// carries the last message, formatted as empty when it is null, as when both attempts hit
        /// NotLoggedOnException and both reconnects succeeded.
        /// </summary>
        protected T Execute<T>(Func<T> f)
        {
            int count = RetryCount;
            string message = null;

            while (count > 0)
            {
                try
                {
                    lock (this)
                    {
                        return f();
                    }
                }
                catch (NotLoggedOnException)
                {                   
                    try
                    {
                        // The lock is released by this point and reconnect takes it again; a
                        // failed reconnect only records its message and still uses up the attempt.
                        reconnect();
                    }
                    catch (Exception x)
                    {
                        message = x.Message;
                    }
                }
                catch (MessageException x)
                {
                    throw x;
                }
                catch (Exception x)
                {
                    message = x.Message;
                }

                count--;
            }

            SetConnectionStatus(ConnectionEnums.ConnectionStatus.Error, message);
            throw new MessageException("Connection to server failed '{0}'", message ?? string.Empty);
        }

        /// <summary>
        /// Same attempt, reconnect and error rules as the generic overload, for calls with no
        /// result.
        /// </summary>
        protected void Execute(Action f)
        {
            var count = RetryCount;
            string message = null;

            while (count > 0)
            {
                try
                {
                    lock (this)
                    {
                        f();
                        return;
                    }
                }
                catch (NotLoggedOnException)
                {
                    try
                    {
                        reconnect();
                    }
                    catch (Exception x)
                    {
                        message = x.Message;
                    }
                }
                catch (MessageException x)
                {
                    throw x;
                }
                catch (Exception x)
                {
                    message = x.Message;
                }

                count--;
            }

            SetConnectionStatus(ConnectionEnums.ConnectionStatus.Error, message);
            throw new MessageException("Connection to server failed '{0}'", message ?? string.Empty);
        }
    }
}
