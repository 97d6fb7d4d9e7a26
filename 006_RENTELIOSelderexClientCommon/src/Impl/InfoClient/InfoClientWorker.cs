using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.InfoService;
using RENTELIO.Selderex.Types.Utility.Threading;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Infrastructure.Messages;
using ClientChatMessage = RENTELIO.Selderex.Client.Common.CommonTypes.Chat.ChatMessage;
using ServerChatMessage = RENTELIO.Selderex.Server.Types.InfoService.ChatMessage;

namespace RENTELIO.Selderex.Client.Common.Impl.InfoClient
{
    /// <summary>
    /// Queue worker that owns the info proxy of one game. It joins the game's info channel on
    /// start, and joins again on a queue timeout when the channel is closed. The server's
    /// callbacks arrive on WCF threads and are queued, so the files of the InfoClient are only
    /// changed on this worker's thread.
    /// </summary>
    class InfoClientWorker : ThreadedQueue<InfoClientWorker.QueueMsg>, IInfoProxyCallback
    {
        const int TimeOutInterval = 30;
        IInfoProxyFactory factory;
        volatile IInfoProxy proxy;
        IEventAggregator _EventAggregator;
        int GameId;
        string Username;
        ClientEnums.Type ClientType;
        InfoClient parentClient;
        bool? lastConnected;

        public InfoClientWorker(IInfoProxyFactory factory, IEventAggregator eventAggregator, int gameId, ClientEnums.Type type, string username, InfoClient client)
        {
            // Timeout interval for the queue base class. Each timeout checks the channel.
            Interval = TimeOutInterval;
            this.factory = factory;
            _EventAggregator = eventAggregator;
            GameId = gameId;
            ClientType = type;
            Username = username;
            parentClient = client;
        }

        public bool ProxyIsClosed { get { return (proxy == null) || (proxy.IsClosed); } }

        /// <summary>
        /// Sent at once on the caller's thread, so a failure reaches the one who typed the
        /// message.
        /// </summary>
        public void Say(string msg)
        {
            var p = proxy;
            if (p == null)
                throw new MessageException("Not connected to the info server");
            p.Say(getContext(), msg);
        }

        #region IInfoProxyCallback

        public void Ping(IList<ClientEnums.Type> connectedclients)
        {
            this.Put(new QMsgPing() { ConnectedClients = connectedclients });
        }

        public void ReceiveChat(List<ServerChatMessage> msg)
        {
            this.Put(new QMsgChat() { Messages = msg });
        }

        public void ReceiveEventFile(EventFileMessage msg)
        {
            this.Put(new QMsgEventFile() { Msg = msg });
        }

        public void QuitClient()
        {
            this.Put(new QMsgQuit());
        }

        public void ReceiveRosterUpdated(TeamRosterMessage msg)
        {
            this.Put(new QMsgRoster() { Msg = msg });
        }

        #endregion

        /// <summary>
        /// The session's context; it changes when the server connection logs in again. Null when
        /// there is no server connection (offline login).
        /// </summary>
        private ConnectionContext getContext()
        {
            var lc = parentClient._loginContext();
            if (lc == null || lc.ServerConnection == null)
                return null;
            return lc.ServerConnection.Context;
        }

        /// <summary>
        /// Drops the old channel without leaving the game and joins again. On failure the proxy
        /// is left null, and the next timeout tries again.
        /// </summary>
        private bool reconnect()
        {
            try
            {
                shutdownproxy(false);
                var context = getContext();
                if (context == null)
                    throw new MessageException("No server connection");
                proxy = factory.Construct(context, GameId, Username, ClientType, this);
                setConnected(true);
                return true;
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                throw;
            }
            catch
            {
                proxy = null;
                setConnected(false);
                return false;
            }
        }

        /// <summary>
        /// Leaving tells the other clients that this one is gone; a failed Close still drops the
        /// channel. Errors are ignored, so a broken proxy can still be replaced.
        /// </summary>
        private void shutdownproxy(bool leave)
        {
            var oldproxy = proxy;
            if (oldproxy == null)
                return;

            ConnectionContext context = null;
            try
            {
                context = getContext();
            }
            catch { }

            try
            {
                if (leave)
                    oldproxy.Close(context, true);
                else
                    oldproxy.Quit(context);
            }
            catch { }
        }

        /// <summary>
        /// Published only when the state changes; the first state is always published.
        /// </summary>
        private void setConnected(bool connected)
        {
            if (lastConnected == connected)
                return;
            lastConnected = connected;
            _EventAggregator.GetEvent<InfoClientEventConnectionStatus>().Publish(new InfoClientEventConnectionStatus() { Connected = connected });
        }

        /// <summary>
        /// Publishes only when the list of connected clients changes, compared in order. The
        /// first ping always publishes.
        /// </summary>
        private void handlePing(QMsgPing msg)
        {
            setConnected(true);

            var lastlist = parentClient.ConnectedClients;
            var newlist = msg.ConnectedClients ?? new List<ClientEnums.Type>();

            if ((lastlist == null) || (!newlist.SequenceEqual(lastlist)))
            {
                parentClient.ConnectedClients = newlist;
                _EventAggregator.GetEvent<InfoClientEventConnectedClients>().Publish(new InfoClientEventConnectedClients()
                {
                    Clients = newlist.Select(x => x.ToString()).ToList(),
                    ClientEnums = newlist
                });
            }
        }

        private void handleChat(QMsgChat msg)
        {
            if (msg.Messages == null)
                return;

            var list = msg.Messages.Select(x => new ClientChatMessage()
            {
                Id = x.Id,
                ChatMessageTypeId = x.ChatMessageTypeId,
                ClientType = x.ClientType,
                Received = x.Received,
                From = x.From,
                Message = x.Message,
                CreatedBy = x.CreatedBy
            }).ToList();

            _EventAggregator.GetEvent<InfoClientEventChat>().Publish(new InfoClientEventChat() { msg = list });
        }

        /// <summary>
        /// The file data comes compressed, like all game files from the server. A full file
        /// replaces the kept one; otherwise the data holds the events after LastEventId, and only
        /// those not yet kept are added. When the kept file is missing or older than LastEventId
        /// the events cannot be added, so the worker joins again, which makes the server send the
        /// full files.
        /// </summary>
        private void handleEventFile(QMsgEventFile qmsg)
        {
            var msg = qmsg.Msg;
            if (msg == null || msg.GameId != GameId)
                return;

            var data = msg.FileData.DeCompress();

            if (msg.FullFile)
            {
                if (!setFile(msg.ClientType, data))
                    return;
            }
            else
            {
                var file = getFile(msg.ClientType);
                if (file == null || file.LastEventId < msg.LastEventId)
                {
                    reconnect();
                    return;
                }

                var eventnodes = XDocument.Load(new MemoryStream(data)).Descendants("GameEvent")
                    .Where(x => (int)x.Attribute("Id") > file.LastEventId)
                    .OrderBy(x => (int)x.Attribute("Id"));
                foreach (var eventnode in eventnodes)
                    file.AddEvent(eventnode);
            }

            _EventAggregator.GetEvent<InfoClientEventFilesChanged>().Publish(new InfoClientEventFilesChanged() { ClientType = msg.ClientType });
        }

        private GameFileBase getFile(ClientEnums.Type type)
        {
            switch (type)
            {
                case ClientEnums.Type.Game: return parentClient.GameFile;
                case ClientEnums.Type.FaceOff: return parentClient.FaceOffFile;
                case ClientEnums.Type.ShotsHome: return parentClient.ShotFileHome;
                case ClientEnums.Type.ShotsGuest: return parentClient.ShotFileGuest;
                case ClientEnums.Type.ToIHome: return parentClient.ToIFileHome;
                case ClientEnums.Type.ToIGuest: return parentClient.ToIFileGuest;
                case ClientEnums.Type.ShotsHomeLight: return parentClient.ShotLightFileHome;
                case ClientEnums.Type.ShotsGuestLight: return parentClient.ShotLightFileGuest;
                case ClientEnums.Type.FaceOffLight: return parentClient.FOLightFile;
                default: return null;
            }
        }

        /// <summary>
        /// False for a client type that keeps no file.
        /// </summary>
        private bool setFile(ClientEnums.Type type, byte[] data)
        {
            switch (type)
            {
                case ClientEnums.Type.Game: parentClient.GameFile = GameFile.Create(data); return true;
                case ClientEnums.Type.FaceOff: parentClient.FaceOffFile = FaceOffFile.Create(data); return true;
                case ClientEnums.Type.ShotsHome: parentClient.ShotFileHome = ShotFile.Create(data); return true;
                case ClientEnums.Type.ShotsGuest: parentClient.ShotFileGuest = ShotFile.Create(data); return true;
                case ClientEnums.Type.ToIHome: parentClient.ToIFileHome = ToIFile.Create(data); return true;
                case ClientEnums.Type.ToIGuest: parentClient.ToIFileGuest = ToIFile.Create(data); return true;
                case ClientEnums.Type.ShotsHomeLight: parentClient.ShotLightFileHome = ShotLightFile.Create(data); return true;
                case ClientEnums.Type.ShotsGuestLight: parentClient.ShotLightFileGuest = ShotLightFile.Create(data); return true;
                case ClientEnums.Type.FaceOffLight: parentClient.FOLightFile = FOLightFile.Create(data); return true;
                default: return false;
            }
        }

        protected override void OnStart()
        {
            reconnect();
        }

        /// <summary>
        /// A closed channel is joined again; an open one says Hello, so the server knows this
        /// client is still there.
        /// </summary>
        protected override void OnTimeout()
        {
            if (ProxyIsClosed)
            {
                reconnect();
                return;
            }

            try
            {
                proxy.Hello(getContext());
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                throw;
            }
            catch
            {
                setConnected(false);
                reconnect();
            }
        }

        protected override void OnStop()
        {
            shutdownproxy(true);
            proxy = null;
            setConnected(false);
        }

        protected override void OnObject(InfoClientWorker.QueueMsg obj)
        {
            if (obj is QMsgPing)
                handlePing(obj as QMsgPing);
            else if (obj is QMsgChat)
                handleChat(obj as QMsgChat);
            else if (obj is QMsgEventFile)
                handleEventFile(obj as QMsgEventFile);
            else if (obj is QMsgQuit)
                _EventAggregator.GetEvent<QuitClientEvent>().Publish(new QuitClientEvent());
            else if (obj is QMsgRoster)
            {
                var msg = (obj as QMsgRoster).Msg;
                _EventAggregator.GetEvent<PreliminaryTeamRosterUpdated>().Publish(new PreliminaryTeamRosterUpdated() { TeamId = msg.TeamId, Changed = msg.ChangedAt });
            }
        }

        internal class QueueMsg
        {
        }

        internal class QMsgPing : QueueMsg
        {
            public IList<ClientEnums.Type> ConnectedClients { get; set; }
        }

        internal class QMsgChat : QueueMsg
        {
            public List<ServerChatMessage> Messages { get; set; }
        }

        internal class QMsgEventFile : QueueMsg
        {
            public EventFileMessage Msg { get; set; }
        }

        internal class QMsgQuit : QueueMsg
        {
        }

        internal class QMsgRoster : QueueMsg
        {
            public TeamRosterMessage Msg { get; set; }
        }
    }
}
