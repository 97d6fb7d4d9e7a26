/*
 * Models one team's side of an SBL action. Its type is SBL, so IsActionForWithoutAgainst is true
 * for it. Outside GWS periods it adds one SBL to the team and period totals and to the player
 * whose jersey equals ShooterJersey, and it leaves extended stats untouched.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSBPFor : ActionBase
    {
        public ActionSBPFor(Team team, int evid, int period) : base(GameEnums.ActionType.SBL, team, evid, period)
        {
        }

        public int ShooterJersey { get; internal set; }

        public Player ShooterOrNull
        {
            // ShooterJersey is non-nullable, so null comes only from having no matching player.
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.ShooterJersey); }
        }

        public ActionSBPAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            stat.IncSBL(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // The jersey filter runs before the GWS check, so only the shooter's record is ever
            // considered.
            if (playerstat.Player.Jerseynumber != this.ShooterJersey) return;
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;

            playerstat.IncSBL(1);
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // Only the shooter of this team has the event; the blocker belongs to the opposite action.
            return (this.ShooterJersey == playerjersey);
        }
    }
}
