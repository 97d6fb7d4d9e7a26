/*
 * Shared base for both icing sides and carries the zone. No player is linked to an icing, so
 * PlayerHasEvent returns false.
 */
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class Icing : EventBaseTeam
    {
        public Setup.Zone Zone { get; internal set; }


        public Icing(Team team, XElement e) : base(team, e)
        {

        }

        internal override bool PlayerHasEvent(int playerid)
        {
            return false;
        }
    }
}
