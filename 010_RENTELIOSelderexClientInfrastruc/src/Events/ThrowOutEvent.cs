using Prism.Events;

namespace RENTELIO.Selderex.Client.Infrastructure.Events
{
    /// <summary>
    /// Published when the server has thrown this client out; the session ends without a normal
    /// logout.
    /// </summary>
    public class ThrowOutEvent : PubSubEvent<ThrowOutEvent>
    {
    }
}
