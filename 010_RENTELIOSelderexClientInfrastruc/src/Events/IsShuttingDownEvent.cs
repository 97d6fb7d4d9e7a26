using Prism.Events;

namespace RENTELIO.Selderex.Client.Infrastructure.Events
{
    /// <summary>
    /// Published when the application shuts down. Prism event whose payload is the event class
    /// itself.
    /// </summary>
    public class IsShuttingDownEvent : PubSubEvent<IsShuttingDownEvent>
    {
        /// <summary>
        /// Whether the user is to be logged out on the server as part of the shutdown.
        /// </summary>
        public bool Logout { get; set; }
    }
}
