/*
 * Supplies the service address that GameClockProxy uses as its proxy address.
 */
namespace RENTELIO.Selderex.Proxy
{
    public interface IProxyConfiguration
    {
        string ServiceAddress { get; }
    }
}
