/*
 * Prism event that is its own payload, carrying its Players list of int values.
 */
using System.Collections.Generic;
using Prism.Events;

using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class UpdatePlayerEvent : PubSubEvent<UpdatePlayerEvent>
	{
		public List<int> Players { get; set; }
	}
}
