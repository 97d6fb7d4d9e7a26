/*
 * Holds one live session with the info service for a game. Opening builds and starts an
 * InfoClientWorker from the proxy factory, the event aggregator, the game id, the client type and
 * a user name, and passes it this client. The game, face-off, shot, ToI and light statistics files
 * and the connected-client list have internal setters, so other code in the assembly can fill them
 * while the session runs. Close stops the worker and waits for its proxy to close before it drops
 * all of these values, and a second open before a close is rejected.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Common.Impl.InfoClient
{
    internal class InfoClient : IInfoClient
    {
        private const int SleepTime = 500;
        /// <summary>
        /// Volatile so that a worker set or cleared on one thread is seen by Say and Close on
        /// another; null means no session is open.
        /// </summary>
        private volatile InfoClientWorker worker;
        private IInfoProxyFactory factory;
        private IEventAggregator eventaggregator;
        private IClientConfiguration config;

        public Func<ILoginContext> _loginContext;

        public InfoClient(IInfoProxyFactory factory, IEventAggregator evagg, IClientConfiguration config,
            Func<ILoginContext> lc)
        {
            this.factory = factory;
            this.eventaggregator = evagg;
            this.config = config;
            this._loginContext = lc;
            // No client type is reported until a session is opened.
            this.CurrentClientEnum = ClientEnums.Type.None;
        }

        public void Open(int gameid, ClientEnums.Type type)
        {
            this.CurrentClientEnum = type;
            this.GameId = gameid;
            // The caller does not pass a user name here; it comes from configuration for the given
            // client type.
            var clientName = this.config.GetClientName(type);
            this.OpenWithName(gameid, clientName, type);
        }

        public void OpenWithName(int gameid, string username, ClientEnums.Type type = ClientEnums.Type.None)
        {
            // Only one session at a time: opening while a worker exists throws rather than
            // replacing it, so Close must come first.
            if (this.worker != null)
                throw new MessageException("Infoclient Already Opened");

            this.CurrentClientEnum = type;
            this.worker = new InfoClientWorker(this.factory, this.eventaggregator, gameid, type, username, this);
            this.worker.Start();

        }

        public void Close()
        {
            // Closing without an open session does nothing.
            if (this.worker == null)
                return;

            this.worker.Stop();

            // Stop only asks the worker to end; this polls every 500 ms until the proxy reports
            // closed, so Close blocks its caller and clears state only after that point.
            while (!this.worker.ProxyIsClosed)
                Thread.Sleep(SleepTime);

            this.worker = null;
            this.CurrentClientEnum = ClientEnums.Type.None;
            this.clearAllFiles();
        }

        public void Say(string msg)
        {
            // A message sent with no open session is dropped without error.
            if (this.worker == null)
                return;
            this.worker.Say(msg);
        }

        public ClientEnums.Type CurrentClientEnum { get; private set; }
        public int? GameId { get; private set; }
        public IList<ClientEnums.Type> ConnectedClients { get; internal set; }

        public GameFile GameFile { get; internal set; }
        public FaceOffFile FaceOffFile { get; internal set; }
        public ShotFile ShotFileHome { get; internal set; }
        public ShotFile ShotFileGuest { get; internal set; }
        public ToIFile ToIFileHome { get; internal set; }
        public ToIFile ToIFileGuest { get; internal set; }

        public ShotLightFile ShotLightFileHome { get; internal set; }
        public ShotLightFile ShotLightFileGuest { get; internal set; }
        public FOLightFile FOLightFile { get; internal set; }

        /// <summary>
        /// Resets the connected-client list and every received file to null, so after Close these
        /// properties read null until a new session fills them.
        /// </summary>
        internal void clearAllFiles()
        {
            this.ConnectedClients = null;
            this.GameFile = null;
            this.FaceOffFile = null;
            this.ShotFileHome = null;
            this.ShotFileGuest = null;
            this.ToIFileHome = null;
            this.ToIFileGuest = null;

            this.FOLightFile = null;
            this.ShotLightFileGuest = null;
            this.ShotLightFileHome = null;
        }
    }
}
