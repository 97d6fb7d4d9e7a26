/*
 * Four shared composite commands. GameClockVM registers its start, start/stop, stop and step
 * commands with them, so executing one runs each registered command.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.GameClock.Clock
{
    public static class Commands
    {
        public static CompositeCommand StartClock = new CompositeCommand();
        public static CompositeCommand StartStopClock = new CompositeCommand();
        public static CompositeCommand StopClock = new CompositeCommand();
        public static CompositeCommand StepClock = new CompositeCommand();
    }
}
