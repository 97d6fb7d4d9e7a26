using Prism.Events;

namespace RENTELIO.Selderex.Gui.Infrastructure.Events
{
    /// <summary>
    /// Published by the shell a second after its size stopped changing.
    /// </summary>
    public class ShellResizedEvent : PubSubEvent<ShellResizedEvent>
    {
    }
}
