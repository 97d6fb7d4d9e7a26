/*
 * Parses the shared multicast address and the internal multicast port from IBroadcastConfiguration
 * into the BroadcastService fields, and marks the service as internal. Text that fails to parse
 * throws FormatException during construction, so container resolution fails.
 */
using System;
using System.Net;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Broadcast
{
    public class InternalBroadcastService : BroadcastService, IInternalBroadcastService
    {
        public InternalBroadcastService(IBroadcastConfiguration brod)
        {
            IsInternal = true;

            if (!IPAddress.TryParse(brod.MulticastAddress, out multicastaddress))
            {
                throw new FormatException(string.Format("{0} is not a valid multicastaddress", brod.MulticastAddress));
            }
            else if (!Int32.TryParse(brod.InternalMulticastPort, out Port))
            {
                throw new FormatException(string.Format("{0} is not a valid portnumber", brod.InternalMulticastPort));
            }
        }
    }
}
