namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    /// <summary>
    /// Network settings of the clock broadcasts, as written in the configuration; the broadcast
    /// services parse them.
    /// </summary>
    public interface IBroadcastConfiguration
    {
        string MulticastAddress { get; }
        string InternalMulticastPort { get; }
        string ExternalMulticastPort { get; }
        string TCPPort { get; }
    }
}
