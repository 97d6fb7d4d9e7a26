using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;

namespace RENTELIO.Selderex.Client.Common.Impl.Chat
{
    /// <summary>
    /// Keeps the chat messages that the info client receives for the open game and tells the chat
    /// views through ChatMessageReceivedEvent; Say goes out through the info client.
    /// </summary>
    class ChatService : IChatService, IDisposable
    {
        private readonly List<ChatMessage> _Messages = new List<ChatMessage>();
        private IEventAggregator _EventAggregator;
        private IInfoClient _InfoClient;
        private SubscriptionToken _ChatToken;

        public ChatService(IEventAggregator ea, IInfoClient ic)
        {
            _EventAggregator = ea;
            _InfoClient = ic;
            _ChatToken = ea.GetEvent<InfoClientEventChat>().Subscribe(handleChat, ThreadOption.PublisherThread, true);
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
        /// The server may send a message again (all of them when the client joins), so a message
        /// whose Id is already kept is skipped.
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

            _EventAggregator.GetEvent<ChatMessageReceivedEvent>().Publish(new ChatMessageReceivedEvent
            {
                GameId = _InfoClient.GameId.GetValueOrDefault()
            });
        }

        public void Dispose()
        {
            _EventAggregator.GetEvent<InfoClientEventChat>().Unsubscribe(_ChatToken);
        }
    }
}
