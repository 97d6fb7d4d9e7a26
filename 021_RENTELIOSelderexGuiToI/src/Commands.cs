/*
 * Process-wide Prism composite commands shared by views and view models; executing one runs every
 * child command registered on it, and its CanExecute depends on those children.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.ToI
{
	public static class Commands
	{
		public static CompositeCommand CheckedPlayersCommand = new CompositeCommand();
		public static CompositeCommand SelectPlayerCommand = new CompositeCommand();
		public static CompositeCommand ShiftPlayerCommand = new CompositeCommand();
		public static CompositeCommand ShowPopupCommand = new CompositeCommand();
		public static CompositeCommand CancelAction = new CompositeCommand();
		public static CompositeCommand PlayerBackInGameCommand = new CompositeCommand();
		public static CompositeCommand PlayerOutOfGameCommand = new CompositeCommand();
		public static CompositeCommand KeyboardInputCommand = new CompositeCommand();
	}
}
