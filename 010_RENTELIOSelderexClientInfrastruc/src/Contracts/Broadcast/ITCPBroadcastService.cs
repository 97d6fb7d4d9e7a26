using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast
{
    /// <summary>
    /// Clock updates over TCP on the configured TCP port: connections to the computers that
    /// subscribe to the game clock, and a listener for updates sent to this computer.
    /// </summary>
    public interface ITCPBroadcastService
    {
        /// <summary>
        /// Connects to each given IP address that has no connection yet.
        /// </summary>
        void InitSender(List<string> ips);
        /// <summary>
        /// Closes the connections to the given IP addresses, or all of them when all is true.
        /// </summary>
        void CloseSenders(List<string> ips, bool all);
        /// <summary>
        /// Starts listening, closing any earlier listener.
        /// </summary>
        void InitReceiver();
        /// <summary>
        /// Blocks until a message arrives and returns its text. Returns an empty string when the
        /// receiver is closed or re-initialised while waiting.
        /// </summary>
        string Receive();
        void CloseReceiver();
    }
}
