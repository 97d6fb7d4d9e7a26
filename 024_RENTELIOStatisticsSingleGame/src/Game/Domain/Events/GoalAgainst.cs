/*
 * Represents a goal from the conceding team's side, linked to the scoring side through Opposite.
 * The same private helpers update whole-game and per-period statistics, so both levels get
 * identical increments: team goals against by situation, on-ice minus counters for players in
 * Negative, and goals against for the beaten goalkeeper. Only an awarded goal produces output
 * elsewhere: a penalty display event and a stored penalty record, both using the setup's penalty
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Store;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public class GoalAgainst : Goal
    {
        public Player Goalkeeper { get; internal set; }
        public HashSet<Player> Negative { get; }
        public GoalFor Opposite { get; internal set; }

        public GoalAgainst(Team team, int evid, int period, int time, DateTime? createdAt) : base(team, evid, period, time, createdAt)
        {
            this.Negative = new HashSet<Player>();
        }

        /// <summary>
        /// Every call counts one goal against; PP1/PP2 and SH1/SH2 each add their own counter, an
        /// empty-net goal adds its own, and the ended counter moves only once the period is marked
        /// ended.
        /// </summary>
        private void applyTeamStat(TeamBase stat)
        {
            stat.IncGoalAgainst();
            if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
                stat.IncPPGA();
            if (this.GameSituation == GameEnums.GameSituation.SH1 || this.GameSituation == GameEnums.GameSituation.SH2)
                stat.IncSHGA();
            if (this.IsENG)
                stat.IncENGAgainst();

            if (this.Period.IsEnded)
                stat.IncGoalAgainstEnded();
        }

        /// <summary>
        /// Players in Negative get one counter chosen by situation; any other situation adds
        /// nothing for them. Goalkeeper counters change only for the beaten goalkeeper and only
        /// where the stat object carries GK statistics; a short-handed goal adds just the plain
        /// goal against.
        /// </summary>
        private void applyPlayerStat(PlayerBase stat)
        {
            if (this.Negative.Contains(stat.Player))
            {
                switch (this.GameSituation)
                {
                    case GameEnums.GameSituation.EQ:
                        stat.IncNePEQ(1);
                        break;
                    case GameEnums.GameSituation.PP1:
                        stat.IncNePPP1(1);
                        break;
                    case GameEnums.GameSituation.PP2:
                        stat.IncNePPP2(1);
                        break;
                    case GameEnums.GameSituation.SH1:
                        stat.IncNePSH1(1);
                        break;
                    case GameEnums.GameSituation.SH2:
                        stat.IncNePSH2(1);
                        break;
                }
            }
            if (stat.HasGKStat)
            {
                if (stat.Player == this.Goalkeeper)
                {
                    var gkstat = stat.GKStat;
                    gkstat.IncGoalAgainst(1);
                    if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
                        gkstat.IncPPGoalsAgainst(1);
                    else if (this.GameSituation == GameEnums.GameSituation.EQ)
                        gkstat.IncEQGoalsAgainst(1);
                    gkstat.PlayedIn = true;
                }
            }
        }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat)
        {
            applyTeamStat(teamstat);
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
            applyTeamStat(teamperiodstat);
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
            applyPlayerStat(playerstat);
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
            applyPlayerStat(playerperiodstat);
        }

        /// <summary>
        /// Goals that are not awarded add nothing here.
        /// </summary>
        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            if (this.IsAwarded)
            {
                eventlist.Add(new DisplayEventPenalty(this.Game.Setup.PenaltyGroup.AwardedGoalOffence ,this));
            }


        }


        /// <summary>
        /// Empty for an ordinary goal; an awarded goal yields exactly one penalty record.
        /// </summary>
        public IEnumerable<StoreBase> GetStoreList()
        {
            var list = new List<StoreBase>();
            if (!this.IsAwarded) return list;
            list.Add(new StorePenalty(this.Game.Setup.PenaltyGroup.Id, this));
            return list;
        }

        /// <summary>
        /// True when the id matches the goalkeeper, which may be null, or any player in Negative.
        /// </summary>
        internal bool PlayerHasEvent(int playerid)
        {
            if (this.Goalkeeper != null && this.Goalkeeper.Id == playerid)
                return true;
            if (this.Negative.Any(x => x.Id == playerid))
                return true;
            return false;
        }
    }
}
