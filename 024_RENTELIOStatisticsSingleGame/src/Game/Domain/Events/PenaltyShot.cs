/*
 * Represents a penalty shot as two linked events, one for the shooting team and one for the
 * defending team, joined through their Opposite properties. Each carries a Scored flag from the
 * abstract base. Each side applies one team routine and one player routine to both period and
 * whole-game statistics. The shooting side counts the attempt, the goal and the shooter's result,
 * while the defending side counts the goal against and the goalkeeper's result. The shooting side
 * shows as a goal row or a missed-shot row, and the defending side shows as a penalty row.
 */
using System.Collections.Generic;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public abstract class PenaltyShot : EventBaseTeam
    {
        public bool Scored { get; internal set; }

        public PenaltyShot(Team team, int evid, int period, int time, System.DateTime? createdAt)
                    : base(team, evid, period, time, GameFileEvent.PenaltyShot, createdAt)
        {
        }
    }

    public class PenaltyShotFor : PenaltyShot
    {
        public Player Shooter { get; internal set; }
        /// <summary>
        /// The defending side's event for the same shot.
        /// </summary>
        public PenaltyShotAgainst Opposite { get; internal set; }

        public PenaltyShotFor(Team team, int evid, int period, int time, System.DateTime? createdAt)
                    : base(team, evid, period, time, createdAt)
        {
        }

        #region Statistics

        /// <summary>
        /// Always counts the attempt. A scored shot also counts as a goal for and a scored penalty
        /// shot, plus a goal in an ended period when Period.IsEnded; a miss counts only as missed.
        /// </summary>
        private void applyTeamStat(TeamBase stat)
        {
            stat.IncPShotFor();

            if (this.Scored)
            {
                stat.IncGoalFor();
                stat.IncPSScored();

                if (this.Period.IsEnded)
                    stat.IncGoalForEnded();
            }
            else
                stat.IncPSMissed();
        }

        /// <summary>
        /// Only the shooter's stats change: one goal and one scored shot, or one missed shot; other
        /// players return early.
        /// </summary>
        private void applyPlayerStat(PlayerBase stat)
        {
            if (stat.Player != this.Shooter)
                return;

            if (this.Scored)
            {
                stat.IncGoals(1);
                
                stat.IncPSScored();
            }
            else
            {
                stat.IncPSMissed();
            }
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
            this.applyPlayerStat(playerperiodstat);
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
            this.applyPlayerStat(playerstat);
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
            this.applyTeamStat(teamperiodstat);
        }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat)
        {
            this.applyTeamStat(teamstat);
        }

        #endregion Statistics

        #region GameManager

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // A scored shot becomes a DisplayEventGoal row, the class Construct casts goal rows to
            // when writing running scores.
            if (this.Scored)
                eventlist.Add(new DisplayEventGoal(this));
            else
                eventlist.Add(new DisplayEventMissedPS(this));
        }

        #endregion GameManager

        internal bool PlayerHasEvent(int playerid)
        {
            if (this.Shooter?.Id == playerid)
                return true;

            return false;
        }

        /// <summary>
        /// A single store entry describing this shot.
        /// </summary>
        internal IEnumerable<StoreBase> GetStoreList()
        {
            return new List<StoreBase>()
            {
                new StorePenaltyShot(this)
            };
        }
    }

    public class PenaltyShotAgainst : PenaltyShot
    {
        public Player Goalkeeper { get; internal set; }
        public PenaltyShotFor Opposite { get; internal set; }

        public PenaltyShotAgainst(Team team, int evid, int period, int time, System.DateTime? createdAt)
                    : base(team, evid, period, time, createdAt)
        {
        }

        #region Statistics

        /// <summary>
        /// Counts goal against and scored-against shot only on a goal, plus the ended-period
        /// variant when Period.IsEnded; the shot against is counted either way.
        /// </summary>
        private void applyTeamStat(TeamBase stat)
        {
            if (this.Scored)
            {
                stat.IncGoalAgainst();
                stat.IncPSAgainstScored();

                if (this.Period.IsEnded)
                    stat.IncGoalAgainstEnded();
            }

            stat.IncPShotAgainst();
        }

        /// <summary>
        /// Only stats that include goalkeeper stats and belong to this goalkeeper change. The
        /// goalkeeper is marked as having played even on a miss, and gets one goal against when the
        /// shot scored.
        /// </summary>
        private void applyPlayerStat(PlayerBase stat)
        {
            if (!stat.HasGKStat || stat.Player != this.Goalkeeper)
                return;

            if (this.Scored)
                stat.GKStat.IncGoalAgainst(1);

            stat.GKStat.PlayedIn = true; // hay, es kaptam egy PS-t...
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
            this.applyPlayerStat(playerperiodstat);
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
            this.applyPlayerStat(playerstat);
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
            this.applyTeamStat(teamperiodstat);
        }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat)
        {
            this.applyTeamStat(teamstat);
        }

        #endregion Statistics

        #region GameManager

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            // Shown as a penalty row built from the penalty group's penalty-shot offence and this
            // event.
            eventlist.Add(new DisplayEventPenalty(this.Game.Setup.PenaltyGroup.PenaltyShotOffence, this));
        }

        #endregion GameManager

        /// <summary>
        /// Only the goalkeeper counts as involved in the defending side's event.
        /// </summary>
        internal bool PlayerHasEvent(int playerid)
        {
            if (this.Goalkeeper?.Id == playerid)
                return true;

            return false;
        }
    }
}
