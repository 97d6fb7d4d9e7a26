/*
 * Base for recorded game actions. It holds the action type, owning team, event id, period number
 * and parsed fields, and classifies actions by type and period. Period is resolved on each access
 * through the game's helper, so it is null until a period with that number exists in Game.Periods.
 * CalculateStatistics is the shared driver: it hands the team statistic, the period statistic, and
 * each player's total and period statistic to the subclass hooks, which decide what to increment.
 * Equality and hashing use only EventId, so a hash set of actions holds one action per event id.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public abstract class ActionBase : IEquatable<ActionBase>
    {
        #region Helper

        /// <summary>
        /// Is ActionFor without ActionAgainst
        /// </summary>
        public bool IsActionForWithoutAgainst
        {
            get
            {
                // Depends only on Type as passed to the constructor, not on which subclass the
                // action is.
                return Type == GameEnums.ActionType.TWY || Type == GameEnums.ActionType.BDCK;
            }
        }

        /// <summary>
        /// Is ActionAgainst without ActionFor
        /// </summary>
        public bool IsActionAgainst
        {
            get
            {
                return Type == GameEnums.ActionType.GWY || Type == GameEnums.ActionType.BDCKA;
            }
        }

        internal bool IsGWS
        {
            get
            {
                return IsMissedGWS || IsScoredGWS;
            }
        }
        internal bool IsMissedGWS
        {
            get
            {
                // Requires the action's period to exist in Game.Periods. Otherwise Period is null
                // and reading its Type throws.
                if (Period.Type != GameEnums.PeriodType.GWS) return false;

                if (Type == GameEnums.ActionType.SPG) return true;
                if (Type == GameEnums.ActionType.SSG) return true;

                return false;
            }
        }

        internal bool IsScoredGWS
        {
            get
            {
                if (Period.Type != GameEnums.PeriodType.GWS) return false;

                if (Type == GameEnums.ActionType.G) return true;

                return false;
            }
        }

        #endregion

        #region Common Props

        public GameEnums.ActionType Type { get; private set; }

        /// <summary>
        /// Reference on current assigned ActionType
        /// </summary>
        public ActionType ActionType { get; internal set; }

        public Team Team { get; private set; }

        public int EventId { get; private set; }
        public int PeriodNumber { get; private set; }
        public DateTime CreatedAt { get; internal set; }
        public int? TimeInPeriod { get; internal set; }

        public GameEnums.GameSituation GameSituation { get; internal set; }

        #endregion
        public ActionBase(GameEnums.ActionType type, Team team, int evid, int period)
        {
            this.Type = type;
            //Two Way
            this.Team = team;

            this.EventId = evid;
            PeriodNumber = period;
        }

        public Period Period
        {
            get
            {
                return this.Team.Game.Helper.Period.GetPeriodOrNull(PeriodNumber);
            }
        }

        public bool Equals(ActionBase other)
        {
            // Only EventId is compared, so actions of different types or teams with the same id
            // count as equal. other must not be null.
            return EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return EventId.GetHashCode();
        }

        internal void CalculateStatistics(Statistics.Team teamstat)
        {
            ApplyTeamStat(teamstat);
            // Single requires exactly one period statistic with this number; finding none or
            // several throws InvalidOperationException.
            ApplyTeamStat(teamstat.PeriodStat.Single(x => x.Period.Number == PeriodNumber));

            // Every player receives both calls, and each subclass filters by jersey itself.
            foreach (var pi in teamstat.PlayerStat)
            {
                ApplyPlayerStatistics(pi);
                ApplyPlayerStatistics(pi.PeriodStat.Single(x => x.Period.Number == PeriodNumber));
            }
        }

        protected abstract void ApplyTeamStat(Statistics.TeamBase stat);
        protected abstract void ApplyPlayerStatistics(Statistics.PlayerBase playerstat);
        internal abstract bool PlayerHasEvent(int playerid);
    }
}
