/*
 * Event that is its own payload; ShellVM copies Header into the shell.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone
{
    public class SetShellHeaderEvent : PubSubEvent<SetShellHeaderEvent>
    {
        public string Header { get; set; }
    }
}
