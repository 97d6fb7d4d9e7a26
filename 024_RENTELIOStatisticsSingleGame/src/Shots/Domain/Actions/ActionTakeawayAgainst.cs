/*
 * Opponent side of a takeaway. It holds only the link to the for side and adds nothing to team or
 * player statistics.
 */
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionTakeawayAgainst : ActionBase
    {
        public ActionTakeawayAgainst(Team team, int evid, int period) : base(EventType.TWY, team, evid, period)
        {
        }

        public ActionTakeawayFor Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        /// <summary>
        /// Always false, so the opposing team's players are never tied to a takeaway.
        /// </summary>
        internal override bool PlayerHasEvent(int playerid)
        {
            return false;
        }
    }
}
