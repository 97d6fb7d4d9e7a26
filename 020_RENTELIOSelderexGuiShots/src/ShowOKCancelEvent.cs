using Prism.Events;

namespace RENTELIO.Selderex.Gui.Shots
{
    /// <summary>
    /// The event type is also its own payload.
    /// </summary>
    public class ShowOKCancelEvent : PubSubEvent<ShowOKCancelEvent>
    {
        /// <summary>
        /// Header and OKEnabled configure the OK/Cancel area when it is shown.
        /// </summary>
        public string Header { get; set; }
        public bool OKEnabled { get; set; }
    }
}
