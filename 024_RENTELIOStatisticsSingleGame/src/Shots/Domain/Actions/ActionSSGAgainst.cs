/*
 * Goalkeeper side of an SSG action and the SSG parsers. The team gets one shot on goal against
 * outside GWS periods. The goalkeeper named by the opponent jersey gets a shot against and,
 * depending on the game situation, an even strength or power play save. The for parser reads the
 * shooter jersey; the against parser reads the goalkeeper jersey and optional opponent goals. Both
 * then parse the common fields.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;
using PeriodType = RENTELIO.Base.Enums.GameEnums.PeriodType;
using GameSituation = RENTELIO.Base.Enums.GameEnums.GameSituation;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSSGAgainst : ActionBase
    {
        public ActionSSGAgainst(Team team, int evid, int period) : base(EventType.SSG, team, evid, period)
        {
        }

        public int? GoalsFor { get; internal set; }
        public int GoalKeeperJersey { get; internal set; }
        /// <summary>
        /// DisplayEventAction checks this on the opposite side to decide whether an SSG row is
        /// valid.
        /// </summary>
        public Player GoalKeeperOrNull => this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.GoalKeeperJersey);
        public ActionSSGFor Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type != PeriodType.GWS)
                stat.IncShotsOnGoalAgainst(1);
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only a player with goalkeeper statistics and the matching jersey is updated. There
            // is no period check here, so a GWS shot still adds to the goalkeeper, unlike the team
            // count.
            if (!playerstat.HasGKStat || playerstat.Player.Jerseynumber != this.GoalKeeperJersey)
                return;

            playerstat.GKStat.IncShotsOnGoalAgainst();
            // Situations other than EQ, PP1 or PP2 add a shot against but no save.
            if (GameSituation == GameSituation.EQ)
            {
                playerstat.GKStat.IncEQSaves(1);
            }
            else if (GameSituation == GameSituation.PP1 || GameSituation == GameSituation.PP2)
            {
                playerstat.GKStat.IncPPSaves(1);
            }
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.GoalKeeperJersey == playerjersey ? true : false;
        }
    }

    public static class ActionSSGExtensions
    {
        public static ActionSSGFor ParseSSGFor(this ActionSSGFor action, XElement element)
        {
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionSSGAgainst ParseSSGAgainst(this ActionSSGAgainst action, XElement element)
        {
            // In the against element, OpponentJersey names the goalkeeper.
            action.GoalKeeperJersey = element.ReadAInt("OpponentJersey");
            action.GoalsFor = element.ReadAIntNull("OpponentGoals");
            action.ParseAction(element);
            return action;
        }
    }
}
