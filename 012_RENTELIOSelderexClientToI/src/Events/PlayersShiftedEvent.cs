using Prism.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates that players were shifted
	/// </summary>
	public class PlayersShiftedEvent : PubSubEvent<PlayersShiftedEvent>
	{
	}
}
