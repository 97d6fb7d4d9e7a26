/*
 * Holds shared static Prism composite commands for clock control, so several views can register
 * child commands and trigger them together.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Common
{
    public static class Commands
    {
        public static CompositeCommand StartClock = new CompositeCommand();
        public static CompositeCommand StartStopClock = new CompositeCommand();
        public static CompositeCommand StopClock = new CompositeCommand();
        public static CompositeCommand StepClock = new CompositeCommand();
    }
}
