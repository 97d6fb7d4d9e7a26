/*
 * Builds a team's time-on-ice statistics: one TeamPeriod per game period in period-number order,
 * each computing that period's per-second on-ice map, then one Player entry per team player.
 * Periods are built first because each Player receives the whole period list.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Statistics
{
    public class Team : TeamBase
    {
        public List<TeamPeriod> PeriodStat { get; private set; }
        public List<Player> PlayerStat { get; private set; }
        public Team(RENTELIO.Statistics.SingleGame.ToI.Domain.Team domainteam)
            : base(domainteam)
        {
            this.PeriodStat = new System.Collections.Generic.List<RENTELIO.Statistics.SingleGame.ToI.Statistics.TeamPeriod>();
            foreach (RENTELIO.Statistics.SingleGame.ToI.Domain.Period p in domainteam.Game.Periods.OrderBy(x => x.Number))
            {
                this.PeriodStat.Add(new RENTELIO.Statistics.SingleGame.ToI.Statistics.TeamPeriod(p, base.Team));
            }
            this.PlayerStat = new System.Collections.Generic.List<RENTELIO.Statistics.SingleGame.ToI.Statistics.Player>();
            // A team with no players gets an empty PlayerStat, while the period list is still
            // built.
            foreach (RENTELIO.Statistics.SingleGame.ToI.Domain.Player p in domainteam.Players)
            {
                this.PlayerStat.Add(new RENTELIO.Statistics.SingleGame.ToI.Statistics.Player(p, this.PeriodStat));
            }
        }
    }
}
