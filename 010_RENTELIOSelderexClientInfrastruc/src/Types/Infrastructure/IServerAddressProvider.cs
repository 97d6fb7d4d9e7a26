namespace RENTELIO.Selderex.Types.Infrastructure
{
    /// <summary>
    /// The address of the server the client's proxies connect to.
    /// </summary>
    public interface IServerAddressProvider
    {
        string ServiceAddress { get; }
    }
}
