/*
 * Abstract base for events owned by one team, taking the game from that team. CalculateStatistics
 * pushes the event into a team's statistics in a fixed order: team totals, the matching team
 * period, then each player's totals and matching player period. It does this through four hooks
 * that subclasses implement.
 */
using System;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Store;
using RENTELIO.Statistics.SingleGame.Game.Statistics;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    /// <summary>
    /// Joukkuutapahtuma
    /// </summary>
    public abstract class EventBaseTeam : EventBase
    {
        public Team Team { get; private set; }

        public EventBaseTeam(Team team, int evid, int period, int time, GameFileEvent eventType, DateTime? createdAt)
            : base(team.Game, evid, period, time, eventType, createdAt)
        {
            Team = team;
        }

        #region StatisticsCalculations

        /// <summary>
        /// Apply the statistics from this event to the teamstat
        /// </summary>
        internal void CalculateStatistics(RENTELIO.Statistics.SingleGame.Game.Statistics.Team teamstat)
        {
            this.ApplyTeamStatistics(teamstat);
            // Single needs exactly one period stat for PeriodNumber and throws when there is none
            // or more than one; team periods match on Period.Number, player periods on Period
            // itself.
            this.ApplyTeamPeriodStatistics(teamstat.PeriodStat.Single(x => x.Period.Number == this.PeriodNumber));
            // Every player stat goes through the hooks, not only players named in the event, so
            // any per-player filtering has to happen in the overrides.
            foreach (var playerstat in teamstat.PlayerStat)
            {
                this.ApplyPlayerStatistics(playerstat);
                this.ApplyPlayerPeriodStatistics(playerstat.PeriodStat.Single(x => x.Period == this.PeriodNumber));
            }
        }

        /// <summary>
        /// Apply event to team statistics
        /// </summary>
        protected abstract void ApplyTeamStatistics(RENTELIO.Statistics.SingleGame.Game.Statistics.Team teamstat);

        protected abstract void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat);

        protected abstract void ApplyPlayerStatistics(RENTELIO.Statistics.SingleGame.Game.Statistics.Player playerstat);

        protected abstract void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat);
        #endregion
    }
}
