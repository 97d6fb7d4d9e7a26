/*
 * Copies a shift event's clock state and the jerseys of players going on and off into a display
 * object. It exposes both jersey lists as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;

namespace RENTELIO.Statistics.SingleGame.ToI.Display
{
    public class DisplayEventShift : DisplayEventBase
    {
        public override GameEnums.EventTypeTOI EventType { get { return GameEnums.EventTypeTOI.Shift; } }
        /// <summary>
        /// With the clock running, a shift (1) sorts before a stopped clock (2). With the clock
        /// stopped (3), it sorts after a stopped clock and before a running clock (4).
        /// </summary>
        internal override int EventSort { get { return this.ClockRunning ? 1 : 3; } }

        public bool ClockRunning { get; private set; }

        public List<Int32> JerseysIn { get; private set; }

        public List<Int32> JerseysOut { get; private set; }

        public string PlayersInDisplay
        {
            get
            {
                return RENTELIO.Base.Extensions.StringExtensions.ToCommaSeparatedString<Int32>(JerseysIn);
            }
        }

        public string PlayersOutDisplay
        {
            get
            {
                return RENTELIO.Base.Extensions.StringExtensions.ToCommaSeparatedString<Int32>(JerseysOut);
            }
        }

        public DisplayEventShift(Domain.Events.Shift evfor) : base(evfor)
        {
            this.ClockRunning = evfor.ClockRunning;
            // Jerseys are copied once here, in the order the event holds its players, so the
            // display lists do not follow later changes to the event's lists.
            this.JerseysIn = evfor.PlayersIn.Select(x => x.PlayerJersey).ToList();
            this.JerseysOut = evfor.PlayersOut.Select(x => x.PlayerJersey).ToList();
        }
    }
}
