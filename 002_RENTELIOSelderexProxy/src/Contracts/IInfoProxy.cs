/*
 * Declares the info proxy for chat and roster messages, the callback the service drives through
 * it, and its factory. InfoProxyFactory.Construct hands back a proxy that has already joined.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.InfoService;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface IInfoProxy
    {
        void Close(ConnectionContext context, bool sayGoodbye);
        void Quit(ConnectionContext context);
        void Say(ConnectionContext context, string msg);
        void Reconnect(ConnectionContext context);
        void Hello(ConnectionContext context);

        /// <summary>
        /// InfoProxy forwards this to the callback's ReceiveRosterUpdated, whose name differs by
        /// one letter.
        /// </summary>
        void ReceiveRosterUpdate(TeamRosterMessage msg);

        bool IsClosed { get; }

    }

    public interface IInfoProxyCallback
    {
        /// <summary>
        /// Receives the client types currently connected to the game.
        /// </summary>
        void Ping(System.Collections.Generic.IList<ClientEnums.Type> connectedclients);
        void ReceiveChat(List<ChatMessage> msg);
        void ReceiveEventFile(EventFileMessage msg);

        void QuitClient();
        void ReceiveRosterUpdated(TeamRosterMessage msg);
    }

    public interface IInfoProxyFactory
    {
        IInfoProxy Construct(ConnectionContext context, int gameid, string name, ClientEnums.Type type, IInfoProxyCallback callback);
    }
}
