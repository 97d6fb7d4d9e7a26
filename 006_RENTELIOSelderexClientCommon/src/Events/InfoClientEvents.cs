/*
 * Prism events for chat messages, connection status, quitting, the list of connected clients and
 * changed files. Each class is its own payload type, so a publisher creates an instance, fills its
 * properties and publishes it.
 */
using System;
using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class InfoClientEventChat : PubSubEvent<InfoClientEventChat>
    {
        /// <summary>
        /// Holds the chat messages delivered with one publish.
        /// </summary>
        public List<ChatMessage> msg { get; set; }
    }
    public class InfoClientEventConnectionStatus : PubSubEvent<InfoClientEventConnectionStatus>
    {
        public bool Connected { get; set; }
    }

    public class QuitClientEvent : PubSubEvent<QuitClientEvent>
    {
    }

    public class InfoClientEventConnectedClients : PubSubEvent<InfoClientEventConnectedClients>
    {
        public IList<string> Clients { get; set; }
        public IList<ClientEnums.Type> ClientEnums { get; set; }
    }

    public class InfoClientEventFilesChanged : PubSubEvent<InfoClientEventFilesChanged>
    {
        public ClientEnums.Type ClientType { get; set; }
    }
}
