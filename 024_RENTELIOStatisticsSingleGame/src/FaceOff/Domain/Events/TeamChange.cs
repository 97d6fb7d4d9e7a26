/*
 * Shared base for both sides of a team change. No player takes part, so PlayerHasEvent returns
 * false.
 */
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class TeamChange : EventBaseTeam
    {
        public TeamChange(Team team, XElement e) : base(team, e)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }
}
