/*
 * A team-owned event that feeds statistics. CalculateStatistics applies the event to the team
 * totals, then to the team's row for the event's period, then to each player's totals and period
 * row. Each subclass decides what its four hooks count. The team's Game is passed to the base
 * constructor.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public abstract class EventBaseTeam : EventBase
    {

        #region Properties
        public Team Team { get; private set; }
        #endregion

        public EventBaseTeam(Team team, XElement element) : base(team.Game, element)
        {
            Team = team;
        }

        internal void CalculateStatistics(Statistics.Team teamstat)
        {
            this.ApplyTeamStat(teamstat);

            // Single throws unless exactly one period row matches the event's period number.
            this.ApplyTeamPeriodStatistics(teamstat.PeriodStat
                .Single(x => x.Period.Number == this.PeriodNumber));

            // Every player of the team is passed in, so each subclass must filter by jersey
            // itself.
            foreach (var stat in teamstat.PlayerStat)
            {
                this.ApplyPlayerStatistics(stat);

                this.ApplyPlayerPeriodStatistics(stat.PeriodStat
                    .Single(x => x.Period.Number == this.PeriodNumber));
            }
        }

        protected abstract void ApplyTeamStat(Statistics.Team teamstat);
        protected abstract void ApplyTeamPeriodStatistics(Statistics.TeamPeriod teamperiodstat);
        protected abstract void ApplyPlayerStatistics(Statistics.Player playerstat);
        protected abstract void ApplyPlayerPeriodStatistics(Statistics.PlayerPeriod playerperiodstat);
    }
}
