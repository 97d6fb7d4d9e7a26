/*
 * Represents a team event in which two player positions swap, and writes it as a PositionSwitch
 * XML element.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    public class PositionSwitch : EventBaseTeam
    {
        /// <summary>
        /// Position1 and Position2 are the two positions that swap places.
        /// </summary>
        public PlayerEnums.Position Position1 { get; set; }
        public PlayerEnums.Position Position2 { get; set; }

        public override GameEnums.EventTypeTOI Type
        {
            get
            {
                return GameEnums.EventTypeTOI.PositionSwitch;
            }
        }

        internal XElement ToPositionSwitchElement()
        {
            // The element holds only the two positions. Team, period and time are not written.
            return new XElement("PositionSwitch",
                            new XAttribute("Position1", this.Position1),
                            new XAttribute("Position2", this.Position2));
        }
    }
}
