/*
 * Data for a line change. A Shift records the clock state and the lists of players going in and
 * out, each given by jersey, with an optional replaced jersey and position. The constructor makes
 * both lists empty, so code can add to them without null checks unless a setter assigns null.
 */
using RENTELIO.Base.Enums;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    public class ShiftPlayer
    {
        public int JerseyNo { get; set; }

        /// <summary>
        /// Null when the player replaces nobody; the XML output then leaves out the Replaces
        /// attribute.
        /// </summary>
        public int? ReplacesJerseyNo { get; set; }

        public Base.Enums.PlayerEnums.Position? Position { get; set; }
    }
    public class Shift : EventBaseTeam
    {
        public Shift()
        {
            PlayersIn = new List<ShiftPlayer>();
            PlayersOut = new List<ShiftPlayer>();
        }
        public bool ClockRunning { get; set; }
        public List<ShiftPlayer> PlayersIn { get; set; }
        public List<ShiftPlayer> PlayersOut { get; set; }
        public override GameEnums.EventTypeTOI Type
        {
            get { return GameEnums.EventTypeTOI.Shift; }
        }
    }

}
