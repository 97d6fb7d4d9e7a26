/*
 * Defines the common base for every recorded game action: its enum type, owning team, event id,
 * period number, timing, situation and position, plus flags that classify it by type and by
 * whether its period is of type GWS. CalculateStatistics is the one entry point that pushes an
 * action into a team statistics object. It calls the subclass hooks for the team total, the team's
 * extended stats and the matching period record, then for each player's total and period record.
 * Subclasses decide what each hook counts, and ActionExtensions.ParseAction fills the internally
 * settable fields after construction.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public abstract class ActionBase : IEquatable<ActionBase>
    {
        public bool IsActionForWithoutAgainst
        {
            get { return this.Type == GameEnums.ActionType.BDCK || this.Type == GameEnums.ActionType.SBL; }
        }

        public bool IsActionAgainst
        {
            get { return this.Type == GameEnums.ActionType.BDCKA || this.Type == GameEnums.ActionType.SBLA; }
        }

        /// <summary>
        /// True only when the action's period is of type GWS and its type is SPG, SSG or G; any
        /// other type in that period gives false.
        /// </summary>
        internal bool IsGWS
        {
            get { return this.IsMissedGWS || this.IsScoredGWS; }
        }

        internal bool IsMissedGWS
        {
            get
            {
                // Period is looked up anew on each access through the team's game helper, using
                // PeriodNumber.
                if (this.Period.Type != GameEnums.PeriodType.GWS) return false;
                if (this.Type == GameEnums.ActionType.SPG) return true;
                if (this.Type == GameEnums.ActionType.SSG) return true;
                return false;
            }
        }

        internal bool IsScoredGWS
        {
            get
            {
                if (this.Period.Type != GameEnums.PeriodType.GWS) return false;
                if (this.Type == GameEnums.ActionType.G) return true;
                return false;
            }
        }

        public GameEnums.ActionType Type { get; private set; }
        public ActionType ActionType { get; internal set; }
        public Team Team { get; private set; }
        public int EventId { get; private set; }
        public int PeriodNumber { get; private set; }
        public int CreatedAt { get; internal set; }
        public int? TimeInPeriod { get; internal set; }
        public GameEnums.GameSituation GameSituation { get; internal set; }
        public Position Position { get; private set; }

        /// <summary>
        /// Only type, team, event id and period are set here; Position starts empty and the
        /// remaining fields are filled later by parsing.
        /// </summary>
        public ActionBase(GameEnums.ActionType type, Team team, int evid, int period)
        {
            this.Type = type;
            this.Team = team;
            this.EventId = evid;
            this.PeriodNumber = period;
            this.Position = new Position();
        }

        public Period Period
        {
            get { return this.Team.Game.Helper.Period.GetPeriodOrNull(this.PeriodNumber); }
        }

        /// <summary>
        /// Identity is the event id alone, so two actions of different classes or teams with the
        /// same EventId compare equal and hash alike.
        /// </summary>
        public bool Equals(ActionBase other)
        {
            return this.EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return this.EventId.GetHashCode();
        }

        /// <summary>
        /// Single throws unless exactly one period entry matches PeriodNumber, so the team and
        /// every player must each hold exactly one stat record for this action's period.
        /// </summary>
        internal void CalculateStatistics(Statistics.Team teamstat)
        {
            this.ApplyTeamStat(teamstat);
            this.ApplyExtendedTeamStat(teamstat.ExtendedStats);

            this.ApplyTeamStat(teamstat.PeriodStat.Single(x => x.Period.Number == this.PeriodNumber));

            foreach (Statistics.Player player in teamstat.PlayerStat)
            {
                this.ApplyPlayerStatistics(player);
                this.ApplyPlayerStatistics(player.PeriodStat.Single(x => x.Period == this.PeriodNumber));
            }
        }

        protected abstract void ApplyExtendedTeamStat(TeamExtended stat);
        protected abstract void ApplyTeamStat(TeamBase stat);
        protected abstract void ApplyPlayerStatistics(PlayerBase playerstat);
        /// <summary>
        /// In the subclasses shown, the argument is compared with a jersey number.
        /// </summary>
        internal abstract bool PlayerHasEvent(int playerid);
    }
}
