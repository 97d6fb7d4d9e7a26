using Prism.Events;

namespace RENTELIO.Selderex.Gui.Infrastructure.Events
{
    /// <summary>
    /// Published by the shutdown service when the program is to end; each App subscribes to it on
    /// the UI thread and shuts the application down.
    /// </summary>
    public class ForceShutdownEvent : PubSubEvent<ForceShutdownEvent>
    {
    }
}
