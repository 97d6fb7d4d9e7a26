/*
 * Wraps the common info client so that each watched game gets an event aggregator of its own, and
 * relays that client's file and connected-client events onto the shared aggregator. The game id is
 * recorded before the inner client is opened, so events raised while it opens are already tagged
 * with it. If an event arrives before either open, GetValueOrDefault tags it with game 0. All
 * other members read through to, or call straight into, the inner client.
 */
using System;
using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ToI;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.InfoClient
{
    /// <summary>
    /// The info channel of one watched game: the common info client, working on an aggregator of
    /// its own. Its file and connected-client changes are passed on to the application's
    /// aggregator with the game id, as InfoDisplayEvent and InfoConnectedClientsEvent.
    /// </summary>
    internal class AdminToolInfoClient : IAdminToolInfoClient
    {
        private readonly Common.Impl.InfoClient.InfoClient _Client;
        private readonly IEventAggregator _EventAggregator;

        public AdminToolInfoClient(IInfoProxyFactory factory, IEventAggregator ea, IClientConfiguration config, Func<ILoginContext> lc)
        {
            _EventAggregator = ea;
            // Built here, before the inner client, because the inner client is handed this
            // instance and publishes its events on it.
            InfoEvents = new EventAggregator();
            _Client = new Common.Impl.InfoClient.InfoClient(factory, InfoEvents, config, lc);

            // The third argument keeps the subscriber referenced, so the lambda stays subscribed.
            // PublisherThread runs the relay synchronously on whatever thread the inner client
            // publishes from.
            InfoEvents.GetEvent<InfoClientEventFilesChanged>().Subscribe(x =>
                _EventAggregator.GetEvent<InfoDisplayEvent>().Publish(new InfoDisplayEvent { GameId = GameId.GetValueOrDefault(), Type = x.ClientType }),
                ThreadOption.PublisherThread, true);
            // The connected-client list is relayed as the inner event carries it, tagged with the
            // game id read at publish time.
            InfoEvents.GetEvent<InfoClientEventConnectedClients>().Subscribe(x =>
                _EventAggregator.GetEvent<InfoConnectedClientsEvent>().Publish(new InfoConnectedClientsEvent { GameId = GameId.GetValueOrDefault(), ConnectedClients = x.ClientEnums }),
                ThreadOption.PublisherThread, true);
        }

        public IEventAggregator InfoEvents { get; private set; }

        /// <summary>
        /// Set by both opens, so the events passed on always carry the game.
        /// </summary>
        public int? GameId { get; private set; }

        public void Open(int gameid, ClientEnums.Type type)
        {
            // Set before the inner open, so any event published during the open already carries
            // this game.
            GameId = gameid;
            _Client.Open(gameid, type);
        }

        public void OpenWithName(int gameid, string username, ClientEnums.Type type = ClientEnums.Type.None)
        {
            // Same ordering as Open: the id must be set before the inner client can raise events.
            GameId = gameid;
            _Client.OpenWithName(gameid, username, type);
        }

        /// <summary>
        /// GameId is left as it was, so events published after Close still carry the last opened
        /// game.
        /// </summary>
        public void Close() => _Client.Close();

        public void Say(string msg) => _Client.Say(msg);

        /// <summary>
        /// Read live from the inner client on every access and never cached here.
        /// </summary>
        public ClientEnums.Type CurrentClientEnum => _Client.CurrentClientEnum;
        public IList<ClientEnums.Type> ConnectedClients => _Client.ConnectedClients;

        public GameFile GameFile => _Client.GameFile;
        public FaceOffFile FaceOffFile => _Client.FaceOffFile;
        public FOLightFile FOLightFile => _Client.FOLightFile;
        public ShotFile ShotFileHome => _Client.ShotFileHome;
        public ShotFile ShotFileGuest => _Client.ShotFileGuest;
        public ToIFile ToIFileHome => _Client.ToIFileHome;
        public ToIFile ToIFileGuest => _Client.ToIFileGuest;
        public ShotLightFile ShotLightFileHome => _Client.ShotLightFileHome;
        public ShotLightFile ShotLightFileGuest => _Client.ShotLightFileGuest;
    }
}
