using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionTodoFor: ActionBase
    {
        public ActionTodoFor(Team team, int evid, int period) : base(EventType.Todo, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        /// <summary>
        /// Null when no player has the jersey; SingleOrDefault throws if several share it.
        /// </summary>
        public Player PlayerOrNull => Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
        public ActionTodoAgainst Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // Always false, so the recorded jersey never links a player to this event.
            return false;
        }
    }
}
