using Prism.Events;

namespace RENTELIO.Selderex.Client.Infrastructure.Events
{
    /// <summary>
    /// Published on the publisher's thread before a requested shutdown; a subscriber may ask the
    /// operator itself and sets Cancel to stop the shutdown, SkipConfirm to spare the default
    /// question.
    /// </summary>
    public class ConfirmShutdownEvent : PubSubEvent<ConfirmShutdownEvent>
    {
        public bool Cancel { get; set; }
        public bool SkipConfirm { get; set; }
    }
}
