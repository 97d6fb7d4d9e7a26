namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast
{
    /// <summary>
    /// Clock broadcasts between the clients of the game, on the internal port.
    /// </summary>
    public interface IInternalBroadcastService : IBroadcastService
    {
        /// <summary>
        /// Opens the sender unless it is already open.
        /// </summary>
        void InitSender();
    }
}
