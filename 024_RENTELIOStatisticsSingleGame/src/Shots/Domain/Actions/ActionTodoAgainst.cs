using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionTodoAgainst: ActionBase
    {
        public ActionTodoAgainst(Team team, int evid, int period) : base(EventType.Todo, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        /// <summary>
        /// Returns null without a roster lookup when no jersey was recorded.
        /// </summary>
        public Player PlayerOrNull => PlayerJersey == null ? null : Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);

        public ActionTodoFor Opposite { get; internal set; }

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
            return false;
        }
    }

    public static class ActionTodoExtensions
    {
        public static ActionTodoFor Parse(this ActionTodoFor action, XElement element)
        {
            action.PlayerJersey = element.ReadAIntNull("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionTodoAgainst Parse(this ActionTodoAgainst action, XElement element)
        {
            action.PlayerJersey = element.ReadAIntNull("OpponentJersey");
            action.ParseAction(element);
            return action;
        }
    }
}
