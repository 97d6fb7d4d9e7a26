/*
 * Prism event whose Event property carries one ToI event to subscribers.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class SendEvent : PubSubEvent<SendEvent>
	{
		public RENTELIO.Selderex.Client.ToI.Types.Events.EventBase Event { get; set; }
	}
}
