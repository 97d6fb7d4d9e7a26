/*
 * Prism event whose instance carries one selected player to subscribers.
 */
using Prism.Events;

using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class PreparePlayerEvent : PubSubEvent<PreparePlayerEvent>
	{
		public SelectedPlayer Player { get; set; }
	}
}
