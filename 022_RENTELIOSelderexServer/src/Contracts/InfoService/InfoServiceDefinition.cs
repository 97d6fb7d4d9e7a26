/*
 * Defines a duplex WCF session contract. Clients call IInfoService, and the service pushes pings,
 * chat, event files, roster updates and quit requests back through IInfoServiceCallback. Every
 * operation in both directions is one-way, so the caller gets no reply or fault back from it.
 */
using System.Collections.Generic;
using System.ServiceModel;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.InfoService;

namespace RENTELIO.Selderex.Server.Contracts.InfoService
{
    // Session mode required
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IInfoServiceCallback))]
    public interface IInfoService
    {
        /// <summary>
        /// Join is the only initiating operation, so it must be the first call on a session. A
        /// session that starts with Say, Hello or Leave is rejected by WCF.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = true, IsTerminating = false)]
        void Join(ConnectionContext context, int gameid, string name, int clientTypeId);

        /// <summary>
        /// Leave terminates the session, so the channel takes no further calls after it.
        /// </summary>
        [OperationContract(IsOneWay = true, IsInitiating = false, IsTerminating = true)]
        void Leave(ConnectionContext context, bool sayGoodbye);

        [OperationContract(IsOneWay = true, IsInitiating = false, IsTerminating = false)]
        void Say(ConnectionContext context, ChatMessage msg);

        [OperationContract(IsOneWay = true, IsInitiating = false, IsTerminating = false)]
        void Hello(ConnectionContext context, int gameid);
    }

    [ServiceContract]
    public interface IInfoServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void Ping(IList<ClientEnums.Type> connectedclients);

        [OperationContract(IsOneWay = true)]
        void ReceiveChat(List<ChatMessage> msg);

        [OperationContract(IsOneWay = true)]
        void ReceiveEventFile(EventFileMessage msg);

        [OperationContract(IsOneWay = true)]
        void QuitClient();

        [OperationContract(IsOneWay = true)]
        void ReceiveRosterUpdate(TeamRosterMessage msg);
    }
}
