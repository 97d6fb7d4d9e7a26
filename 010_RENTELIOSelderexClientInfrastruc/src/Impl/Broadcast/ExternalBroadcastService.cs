/*
 * Parses the shared multicast address and the external multicast port from IBroadcastConfiguration
 * into the BroadcastService fields, marking the service as not internal. CloseSender closes the
 * inherited sender and clears it.
 */
using System;
using System.Net;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Broadcast
{
    public class ExternalBroadcastService : BroadcastService, IExternalBroadcastService
    {
        public ExternalBroadcastService(IBroadcastConfiguration brod)
        {
            IsInternal = false;

            // The address is checked first, so when both values are bad only the address error is
            // reported.
            if (!IPAddress.TryParse(brod.MulticastAddress, out multicastaddress))
            {
                throw new FormatException(string.Format("{0} is not a valid multicastaddress", brod.MulticastAddress));
            }
            else if (!Int32.TryParse(brod.ExternalMulticastPort, out Port))
            {
                throw new FormatException(string.Format("{0} is not a valid portnumber", brod.ExternalMulticastPort));
            }
        }

        public void CloseSender()
        {
            if (sender != null)
            {
                sender.Close();
                // Clearing the field after Close makes a second call do nothing.
                sender = null;
            }
        }
    }
}
