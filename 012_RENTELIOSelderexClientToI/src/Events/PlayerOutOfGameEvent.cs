using Prism.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates that a player was put out of game
	/// </summary>
	public class PlayerOutOfGameEvent : PubSubEvent<PlayerOutOfGameEvent>
	{
		/// <summary>
		/// The out-of-game event the notification refers to.
		/// </summary>
		public OutOfGame Event { get; set; }
	}
}
