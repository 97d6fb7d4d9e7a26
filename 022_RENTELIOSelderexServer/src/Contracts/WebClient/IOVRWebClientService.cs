/*
 * Declares one request-reply operation that reports a preliminary roster change for a game and
 * team, together with the time of the change.
 */
using System;
using System.ServiceModel;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.WebClient
{
    [ServiceContract]
    public interface IOVRWebClientService
    {
        [OperationContract]
        ExecutionResult SendPreliminaryRosterUpdated(int gameId, int teamId, DateTime changed);
    }
}
