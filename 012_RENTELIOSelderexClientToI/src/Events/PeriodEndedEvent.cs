using Prism.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates that a period has ended
	/// </summary>
	public class PeriodEndedEvent : PubSubEvent<PeriodEndedEvent>
	{
	}
}
