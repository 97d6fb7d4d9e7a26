namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast
{
    /// <summary>
    /// Clock broadcasts to external displays, on the external port.
    /// </summary>
    public interface IExternalBroadcastService : IBroadcastService
    {
        void CloseSender();
    }
}
