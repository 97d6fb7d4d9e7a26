/*
 * Shooting side of an SPG action. It adds to the team's SPG count, or to its GWS SPG count in a
 * GWS period. The shooter's player count rises only outside GWS periods.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;
using PeriodType = RENTELIO.Base.Enums.GameEnums.PeriodType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSPGFor : ActionBase
    {
        public ActionSPGFor(Team team, int evid, int period) : base(EventType.SPG, team, evid, period)
        {
        }

        public int ShooterJersey { get; internal set; }

        public Player ShooterOrNull => this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.ShooterJersey);

        public ActionSPGAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type != PeriodType.GWS)
                stat.IncSPG(1);
            else
                stat.IncGWSSPG(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        /// <summary>
        /// Only the statistic whose jersey equals ShooterJersey changes. Example: shooter 17 in
        /// period 2 adds one SPG to the team and to player 17; in a GWS period the team's GWS count
        /// rises and player 17 gets nothing.
        /// </summary>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            if (playerstat.Player.Jerseynumber != this.ShooterJersey)
                return;
            if (this.Period.Type == PeriodType.GWS)
                return;
            playerstat.IncSPG(1);
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.ShooterJersey == playerjersey ? true : false;
        }
    }
}
