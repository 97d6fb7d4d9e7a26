/*
 * Shared base for zone entry sides, carrying the entry type, zone and IsByCancel. Its setters are
 * public, and no player is ever linked, so PlayerHasEvent is false.
 */
using System;
using System.Xml.Linq;


namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class ZoneEntry : EventBaseTeam
    {
        public Setup.ZoneEntryType Type { get; set; }
        public Setup.Zone Zone { get; set; }
        public bool IsByCancel { get; set; }

        public ZoneEntry(Team team, XElement element) : base(team, element)
        {

        }

        internal override bool PlayerHasEvent(int playerid)
        {
            return false;
        }
    }
}
