using System.ServiceModel;
using RENTELIO.Types.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Broadcast.Server.Contracts
{
    /// <summary>
    /// Sends a game's clock to the broadcast receivers. Every call takes the game id.
    /// </summary>
    [ServiceContract]
    public interface IBroadcastClientService
    {
        /// <summary>
        /// Tells whether the clients send clock updates for the game, and whether they send the
        /// extended clock information.
        /// </summary>
        [OperationContract]
        ExecutionResult<ClockSendSettings> GetClockSendSettings(int gameId);

        [OperationContract]
        ExecutionResult InitializeReceivers(int gameId);

        [OperationContract]
        ExecutionResult StopReceivers(int gameId);

        [OperationContract]
        ExecutionResult UpdateClock(int gameId, ClockUpdateInfo updateInfo);

        /// <summary>
        /// Overload with penalties and goals; an operation name must be unique in a contract, so it
        /// is sent as UpdateClockExtended.
        /// </summary>
        [OperationContract(Name = "UpdateClockExtended")]
        ExecutionResult UpdateClock(int gameId, ClockUpdateInfoExtended updateInfo);
    }
}
