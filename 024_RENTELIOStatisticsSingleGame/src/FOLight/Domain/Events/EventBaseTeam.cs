/*
 * Base for events owned by a team. It applies one event to that team's statistics through four
 * hooks: first the team totals and the team's entry for the event period, then every player's
 * totals and period entry.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FOLight.Statistics;
using FaceOffLightStatistics = RENTELIO.Statistics.SingleGame.FOLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Events
{
    public abstract class EventBaseTeam : EventBase
    {
        public Team Team { get; private set; }

        public EventBaseTeam(Team team, XElement element) : base(team.Game, element)
        {
            this.Team = team;
        }


        internal void CalculateStatistics(FaceOffLightStatistics.Team teamstat)
        {
            ApplyTeamStat(teamstat);
            // Single requires exactly one period entry matching the event period; none or several
            // throws.
            ApplyTeamPeriodStatistics(teamstat.PeriodStat.Single(x => x.Period.Number == this.PeriodNumber));

            // Every player is visited, and subclasses decide which players count.
            foreach (var stat in teamstat.PlayerStat)
            {
                ApplyPlayerStatistics(stat);
                ApplyPlayerPeriodStatistics(stat.PeriodStat.Single(x => x.Period.Number == this.PeriodNumber));
            }
        }

        protected abstract void ApplyTeamStat(Statistics.Team teamstat);

        protected abstract void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat);

        protected abstract void ApplyPlayerStatistics(Statistics.Player playerstat);

        protected abstract void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat);
    }
}
