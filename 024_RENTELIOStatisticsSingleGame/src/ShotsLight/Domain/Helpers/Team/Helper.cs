/*
 * Holds the team-level query helpers, of which Event is the only one here, bound to the same team.
 */
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Team
{
    public class Helper : Base
    {
        public Event Event { get; private set; }

        internal Helper(Domain.Team team) : base(team)
        {
            Event = new Event(team);
        }
    }
}
