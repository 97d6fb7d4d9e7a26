/*
 * Wraps a game-clock event for the display list and keeps whether the clock was running, which
 * decides where it sorts among events at the same moment.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.ToI.Display
{
    public class DisplayEventClock : DisplayEventBase
    {
        public override GameEnums.EventTypeTOI EventType { get { return GameEnums.EventTypeTOI.GameClock; } }
        /// <summary>
        /// A stopped clock sorts at 2 and a running clock at 4.
        /// </summary>
        internal override int EventSort { get { return this.IsRunning ? 4 : 2; } }

        public bool IsRunning { get; private set; }

        public DisplayEventClock(Domain.Events.GameClock evfor) : base(evfor)
        {
            this.IsRunning = evfor.IsRunning;
        }
    }
}
