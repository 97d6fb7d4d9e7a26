/*
 * Holds app-wide static commands; each CompositeCommand forwards execution to the child commands
 * registered with it, while EnterCommand stays null until assigned.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Shots
{
    public static class Commands
    {
        public static DelegateCommand EnterCommand { get; set; } = null;

        public static CompositeCommand SelectPlayerCommand = new CompositeCommand();
        public static CompositeCommand OKCommand = new CompositeCommand();
        public static CompositeCommand CancelCommand = new CompositeCommand();
    }
}
