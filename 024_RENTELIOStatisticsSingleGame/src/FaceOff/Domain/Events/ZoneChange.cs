/*
 * A game-level zone change with no team. PossessionHelper scans these changes to find the current
 * zone and the zone at a given moment.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class ZoneChange : EventBase
    {
        public Setup.Zone Zone { get; internal set; }

        public ZoneChange(Game game, XElement e) : base(game, e)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }
}
