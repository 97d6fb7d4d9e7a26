/*
 * Holds a shared Prism composite command that broadcasts clock show/hide requests.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Game
{
    public static class Commands
    {
        public static CompositeCommand ShowHideClockCommand = new CompositeCommand();
    }
}
