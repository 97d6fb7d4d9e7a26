using Prism.Events;

namespace RENTELIO.Selderex.Gui.Infrastructure.Events
{
    /// <summary>
    /// Published by the status bar once it is built, i.e. when the shell is ready.
    /// </summary>
    public class BootstrapCompleteEvent : PubSubEvent<BootstrapCompleteEvent>
    {
    }
}
