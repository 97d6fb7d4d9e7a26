/*
 * Base for events tied to one team. The constructor requires a TeamId attribute and resolves the
 * team through the game helper. CalculateStatistics passes the event to a team's statistics
 * through four abstract hooks that subclasses implement.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    public abstract class EventBaseTeam : EventBase
    {
        protected abstract void ApplyTeamStat(Statistics.Team teamstat);

        protected abstract void ApplyTeamPeriodStatistics(Statistics.TeamPeriod teamperiodstat);

        protected abstract void ApplyPlayerStatistics(Statistics.Player playerstat);

        protected abstract void ApplyPlayerPeriodStatistics(Statistics.PlayerPeriod playerperiodstat);

        public Domain.Team Team { get; private set; }

        public EventBaseTeam(Game g, XElement element)
            : base(g, element)
        {
            int? teamid = element.ReadAIntNull("TeamId");
            if (!teamid.HasValue) throw new ValidationException("Missing TeamId");

            // The helper's result is stored as given, with no null check here.
            Team team = g.Helper.GetTeamById(teamid.Value);

            Team = team;
        }

        internal void CalculateStatistics(Statistics.Team teamstat)
        {
            ApplyTeamStat(teamstat);

            // Single throws unless exactly one period entry matches this event's period number,
            // both here and in each player's period list.
            ApplyTeamPeriodStatistics(teamstat.PeriodStat.Single(x => x.Period.Number == PeriodNumber));

            // Each player gets the player hook first and then the player-period hook.
            foreach (Statistics.Player p in teamstat.PlayerStat)
            {
                ApplyPlayerStatistics(p);
                ApplyPlayerPeriodStatistics(p.PeriodStat.Single(x => x.Period == PeriodNumber));
            }
        }
    }
}
