/*
 * Prism event that is its own payload, carrying a list of jersey numbers.
 */
using System.Collections.Generic;
using Prism.Events;

using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class PlayerJerseyEvent : PubSubEvent<PlayerJerseyEvent>
	{
		public List<int> jersey { get; set; }
	}
}
