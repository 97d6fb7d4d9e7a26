/*
 * Static Prism composite commands shared across the process: any view model can register its own
 * command here, and one Execute call reaches every registered command.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Shots.Register
{
    public static class Commands
    {
        public static CompositeCommand SelectShotInfoCommand = new CompositeCommand();
        public static CompositeCommand SelectShotTypeCommand = new CompositeCommand();
        public static CompositeCommand CancelShotCommand = new CompositeCommand();
        public static CompositeCommand EnterPlayerCommand = new CompositeCommand();
    }
}
