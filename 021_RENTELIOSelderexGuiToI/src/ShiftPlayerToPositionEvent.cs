/*
 * Prism event that is its own payload, naming one incoming player and the position to shift them
 * to.
 */
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class ShiftPlayerToPositionEvent : PubSubEvent<ShiftPlayerToPositionEvent>
	{
		public PlayerEnums.Position ToPosition { get; set; }

		public SelectedPlayer InPlayer { get; set; }
	}
}
