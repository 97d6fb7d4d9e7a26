using Prism.Events;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Client.Infrastructure.Events
{
    /// <summary>
    /// A clock update from a game clock running in this process, so it reaches the clients here
    /// without the network.
    /// </summary>
    public class InternalClockUpdateEvent : PubSubEvent<InternalClockUpdateEvent>
    {
        public ClockUpdateInfo ClockUpdate { get; set; }
    }
}
