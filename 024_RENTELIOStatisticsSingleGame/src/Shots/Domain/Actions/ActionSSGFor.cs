/*
 * Shooter side of an SSG action. In a GWS period only the team's GWS shots on goal rise. Otherwise
 * the team's shots on goal rise, plus its power play shots when the situation is PP1 or PP2.
 * Outside GWS periods the shooter's SSG and shots on goal counts also each rise by one.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;
using PeriodType = RENTELIO.Base.Enums.GameEnums.PeriodType;
using GameSituation = RENTELIO.Base.Enums.GameEnums.GameSituation;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSSGFor : ActionBase
    {
        public ActionSSGFor(Team team, int evid, int period) : base(EventType.SSG, team, evid, period)
        {
        }

        public int ShooterJersey { get; internal set; }

        public Player ShooterOrNull => this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.ShooterJersey);

        public ActionSSGAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type == PeriodType.GWS)
            {
                stat.IncGWSSOG(1);
            } 
            else
            {
                stat.IncShotsOnGoal(1);
                // Example: an SSG in period 1 during PP2 adds one to shots on goal and one to PP
                // shots on goal; during EQ it adds only the first.
                if (GameSituation == GameSituation.PP1 || GameSituation == GameSituation.PP2)
                    stat.IncPPSOG(1);
            }
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            if (playerstat.Player.Jerseynumber != this.ShooterJersey)
                return;
            if (this.Period.Type != PeriodType.GWS)
            {
                playerstat.IncSSG(1);
                playerstat.IncShotsOnGoal();
            }
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return ShooterJersey == playerjersey ? true : false;
        }
    }
}
