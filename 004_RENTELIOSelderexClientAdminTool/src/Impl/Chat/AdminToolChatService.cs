using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Chat;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;
using RENTELIO.Selderex.Client.Common.Events;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Chat
{
    /// <summary>
    /// Keeps the chat messages of one watched game, read from its info channel, and tells the
    /// views through ChatMessageReceivedEvent and ClientConnectionsChangedEvent with the game id;
    /// Say goes out through the info client.
    /// </summary>
    internal class AdminToolChatService : IAdminToolChatService, IDisposable
    {
        private readonly List<ChatMessage> _Messages = new List<ChatMessage>();
        private readonly IEventAggregator _EventAggregator;
        private readonly IAdminToolInfoClient _InfoClient;
        private readonly int _GameId;
        private readonly SubscriptionToken _ChatToken;
        private readonly SubscriptionToken _ClientsToken;

        public AdminToolChatService(IEventAggregator ea, IAdminToolInfoClient ic, int gameid)
        {
            _EventAggregator = ea;
            _InfoClient = ic;
            _GameId = gameid;
            _ChatToken = ic.InfoEvents.GetEvent<InfoClientEventChat>().Subscribe(handleChat, ThreadOption.PublisherThread, true);
            _ClientsToken = ic.InfoEvents.GetEvent<InfoClientEventConnectedClients>().Subscribe(x =>
                _EventAggregator.GetEvent<ClientConnectionsChangedEvent>().Publish(new ClientConnectionsChangedEvent { GameId = _GameId }),
                ThreadOption.PublisherThread, true);
        }

        /// <summary>
        /// A copy, so the caller can read it while new messages arrive.
        /// </summary>
        public IList<ChatMessage> Messages
        {
            get
            {
                lock (_Messages)
                {
                    return _Messages.ToList();
                }
            }
        }

        public IList<ClientEnums.Type> ConnectedClients => _InfoClient.ConnectedClients ?? new List<ClientEnums.Type>();

        public void ClearMessages()
        {
            lock (_Messages)
            {
                _Messages.Clear();
            }
        }

        public void Say(string message)
        {
            _InfoClient.Say(message);
        }

        /// <summary>
        /// The server sends all messages again when the client joins, so a message whose Id is
        /// already kept is skipped.
        /// </summary>
        private void handleChat(InfoClientEventChat ev)
        {
            if (ev.msg == null)
                return;

            lock (_Messages)
            {
                foreach (var msg in ev.msg)
                {
                    if (!_Messages.Any(x => x.Id == msg.Id))
                        _Messages.Add(msg);
                }
            }

            _EventAggregator.GetEvent<ChatMessageReceivedEvent>().Publish(new ChatMessageReceivedEvent { GameId = _GameId });
        }

        public void Dispose()
        {
            _InfoClient.InfoEvents.GetEvent<InfoClientEventChat>().Unsubscribe(_ChatToken);
            _InfoClient.InfoEvents.GetEvent<InfoClientEventConnectedClients>().Unsubscribe(_ClientsToken);
        }
    }
}
