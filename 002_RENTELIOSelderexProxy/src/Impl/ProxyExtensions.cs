/*
 * Resolves the local host name and returns its first IPv4 address as a string, or null when none
 * exists.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace RENTELIO.Selderex.Proxy.Impl
{
    internal static class ProxyExtensions
    {
        internal static string GetIp(this Contracts.IGameClockProxy proxy)
        {
            return Dns.GetHostByName( Dns.GetHostName() ).AddressList
                .FirstOrDefault( x => x.AddressFamily == AddressFamily.InterNetwork )?.ToString();
        }
    }
}
