using Prism.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates a change in the penalized players
	/// </summary>
	public class PlayersPenalizeDiffEvent : PubSubEvent<PlayersPenalizeDiffEvent>
	{
	}
}
