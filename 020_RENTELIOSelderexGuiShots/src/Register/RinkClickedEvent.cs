/*
 * Prism event whose payload is itself: where the rink was clicked, how large the rink was drawn,
 * and whether Shift was held.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Shots.Register
{
    public class RinkClickedEvent : PubSubEvent<RinkClickedEvent>
    {
        internal double XPos { get; set; }
        internal double YPos { get; set; }
        internal double RinkWidth { get; set; }
        internal double RinkHeight { get; set; }
        internal bool ShiftClick { get; set; }
    }
}
