/*
 * Prism event carrying a period number and an optional time within it.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Shots
{
    public class GameTimeSetEvent : PubSubEvent<GameTimeSetEvent>
    {
        public int PeriodNo { get; set; }
        public int? TimeInPeriod { get; set; }
    }
}
