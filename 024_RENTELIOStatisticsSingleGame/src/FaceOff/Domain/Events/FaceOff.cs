/*
 * Shared base for both sides of a face-off. It holds the zone that picks which won or lost counter
 * changes.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class FaceOff : EventBaseTeam
    {
        public Setup.Zone Zone { get; internal set; }

        public FaceOff(Team team, XElement e) : base(team, e)
        {
        }        
    }
}
