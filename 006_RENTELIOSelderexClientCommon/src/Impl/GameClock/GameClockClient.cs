/*
 * Keeps a game clock proxy connection alive on a worker thread and reports changes in the list of
 * connected computers. Open stores the game id and client type, then starts a GameClientWorker.
 * That worker is a ThreadedQueue whose OnStart and OnTimeout both rebuild the proxy through
 * reconnect, passing the worker itself as the callback. Ping calls queue a message that the worker
 * handles on its own thread: it writes the new list back into GameClockClient.ConnectedIps and
 * publishes GameClockSubscribersChanged. Close stops the worker and waits until its proxy reports
 * closed before the client can be opened again.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts.GameClock;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Proxy.Services.GameClock;
using RENTELIO.Types.Infrastructure.Messages;
using System.Linq;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Types.Common;
using System.Threading;
using RENTELIO.Selderex.Types.Utility.Threading;
using static RENTELIO.Base.Extensions.Serialization;
using System;
namespace RENTELIO.Selderex.Client.Common.Impl.GameClock
{
    internal class GameClockClient : IGameClockClient
    {
        /// <summary>
        /// Poll interval in milliseconds used by Close while it waits for the worker's proxy to
        /// close.
        /// </summary>
        private const int SleepTime = 500;
        /// <summary>
        /// Set between Open and Close. Open throws while it is set, so one client runs at most one
        /// worker at a time.
        /// </summary>
        volatile GameClientWorker worker = null;
        IGameClockProxyFactory factory;
        IEventAggregator eventaggregator;
        int GameId;
        ClientEnums.Type CurrentClientType;

        public GameClockClient(IGameClockProxyFactory factory,IEventAggregator eventaggregator)
        {
            this.factory = factory;
            this.eventaggregator = eventaggregator;
            CurrentClientType = ClientEnums.Type.None;
        }

        public void Open(int gameid, ClientEnums.Type type)
        {
            GameId = gameid;
            CurrentClientType = type;
            if (worker != null)
                throw new MessageException("GameClockClient Already Opened");
            CurrentClientType = type;
            worker = new GameClientWorker(eventaggregator,factory, gameid,type,this);
            worker.Start();
        }

        public void Close()
        {
            if (worker == null)
                return;
            worker.Stop();
            // Blocks the caller, checking every 500 ms. A null proxy counts as closed, so a worker
            // whose reconnect failed ends the wait at once.
            while (!worker.ProxyIsClosed)
                Thread.Sleep(SleepTime);
            CurrentClientType = ClientEnums.Type.None;
            worker = null;
        }

        /// <summary>
        /// Last list published to subscribers. The worker sets it from handlePing and compares each
        /// new ping against it.
        /// </summary>
        public List<ConnectedComputer> ConnectedIps { get; internal set; }
    }

    class GameClientWorker : ThreadedQueue<GameClientWorker.QueueMsg>,IGameClockProxyCallback
    {
        /// <summary>
        /// Assigned to the ThreadedQueue Interval; every OnTimeout call rebuilds the proxy.
        /// </summary>
        const int TimeOutInterval = 30;
        IGameClockProxyFactory factory;
        IGameClockProxy proxy;
        IEventAggregator _EventAggregator;
        int GameId;

        ClientEnums.Type ClientType;

        GameClockClient parentClient;
        public GameClientWorker(IEventAggregator eventAggregator, IGameClockProxyFactory factory,int gameId, ClientEnums.Type type,GameClockClient client)
        {
            Interval = TimeOutInterval;
            _EventAggregator = eventAggregator;
            this.factory = factory;
            parentClient = client;
            GameId = gameId;
            ClientType = type;
        }

        public void Ping(List<ConnectedComputer> connectedIps)
        {
            this.Put(new QMsgPing() { ConnectedIps = connectedIps });
        }


        public bool ProxyIsClosed { get { return (proxy == null) || (proxy.IsClosed); } }

        /// <summary>
        /// Closes any current proxy, then constructs a fresh one. It makes two attempts, 2 seconds
        /// apart. If both fail, the proxy stays null, ProxyIsClosed reads true and false is
        /// returned. Callers ignore the result, and the next OnTimeout call tries again.
        /// </summary>
        private bool reconnect()
        {
            int trycount = 2;
            while (trycount>0)
            {
                try
                {
                    if (proxy != null)
                        shutdownproxy(proxy);
                    proxy = factory.Construct(GameId, ClientType, this);
                    return true;

                }
                catch
                {
                    proxy = null;
                    trycount--;
                    Thread.Sleep(2000);
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Errors from Close are swallowed, so a broken old proxy does not stop a new one from
        /// being built or the worker from stopping.
        /// </summary>
        private void shutdownproxy(IGameClockProxy oldproxy)
        {
            if (oldproxy != null)
            {
                try
                {
                    oldproxy.Close();
                }
                catch { }
            }
        }

        private void handlePing(QMsgPing msg)
        {
            // Runs on the worker thread. A null previous list always counts as a change. Otherwise
            // SequenceEqual compares element by element in order, so [a, b] followed by [b, a]
            // publishes again, while an identical list does not.
            var lastlist = parentClient.ConnectedIps;
            var newlist = msg.ConnectedIps;

            if ((lastlist == null) || (!newlist.SequenceEqual(lastlist)))
            {
                parentClient.ConnectedIps = newlist;
                _EventAggregator.GetEvent<GameClockSubscribersChanged>().Publish(new GameClockSubscribersChanged() { Clients = newlist });
            }
        }


        protected override void OnStart()
        {
            reconnect();
        }

        protected override void OnTimeout()
        {
             reconnect();
        }

        protected override void OnStop()
        {
            if (proxy != null)
                shutdownproxy(proxy);
        }

        /// <summary>
        /// Only ping messages are acted on; any other queue message is ignored.
        /// </summary>
        protected override void OnObject(GameClientWorker.QueueMsg obj)
        {
            if (obj is QMsgPing)
                handlePing(obj as QMsgPing);
        }

        internal class QueueMsg
        {
            public QueueMsg()
            {}
        }
        internal class QMsgGameClock : QueueMsg
        {
            public ClockUpdateInfo Msg { get; set; }
            public QMsgGameClock()
                : base()
            {}
        }

        internal class QMsgPing : QueueMsg
        {
            public List<ConnectedComputer> ConnectedIps { get; set; }
            public QMsgPing()
                : base()
            {}
        }
    }
}
