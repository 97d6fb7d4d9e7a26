using System.IO;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast
{
    /// <summary>
    /// Sends and receives datagrams on one multicast address and port.
    /// </summary>
    public interface IBroadcastService
    {
        /// <summary>
        /// Sends the first length bytes of the stream as one datagram, whatever the stream's
        /// position.
        /// </summary>
        void Send(MemoryStream stream, int length);
        /// <summary>
        /// Closes the sender and opens a new one.
        /// </summary>
        void reInitSender();
        /// <summary>
        /// Blocks until a datagram arrives and returns its bytes. Returns an empty array when the
        /// receiver is re-initialised while waiting.
        /// </summary>
        byte[] Receive();
        /// <summary>
        /// Leaves the multicast group and joins it again with a new receiver.
        /// </summary>
        void reInitReceiver();
    }
}
