/*
 * Prism event that is its own payload, carrying a list of positions and a list of incoming
 * selected players.
 */
using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class ShiftPlayerByLineEvent : PubSubEvent<ShiftPlayerByLineEvent>
	{
		public List<PlayerEnums.Position> Positions { get; set; }

		public List<SelectedPlayer> PlayersIn { get; set; }
	}
}
