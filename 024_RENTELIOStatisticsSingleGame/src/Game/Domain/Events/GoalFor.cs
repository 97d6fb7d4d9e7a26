/*
 * Represents a goal from the scoring team's side, linked to the conceding side through Opposite.
 * One pair of private helpers serves both whole-game and per-period statistics: team goal counters
 * by situation, and for players the goal, assists and on-ice plus counters. Every instance yields
 * one goal display event and one stored goal record.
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
    public class GoalFor : Goal
    {
        public Player Scorer { get; internal set; }
        public Player Assist1 { get; internal set; }
        public Player Assist2 { get; internal set; }

        public HashSet<Player> Positive { get; }
        public GoalAgainst Opposite { get; internal set; }

        public GoalFor(Team team, int evid, int period, int time, DateTime? createdAt) : base(team, evid, period, time, createdAt)
        {
            this.Positive = new HashSet<Player>();
        }

        /// <summary>
        /// Mirrors GoalAgainst for the scoring side: one goal for, plus PP, SH, empty-net and
        /// ended-period counters where each applies.
        /// </summary>
        private void applyTeamStat(TeamBase stat)
        {
            stat.IncGoalFor();
            if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
                stat.IncPPGF();
            if (this.GameSituation == GameEnums.GameSituation.SH1 || this.GameSituation == GameEnums.GameSituation.SH2)
                stat.IncSHGF();
            if (this.IsENG)
                stat.IncENGFor();

            if (this.Period.IsEnded)
                stat.IncGoalForEnded();
        }

        /// <summary>
        /// The three checks are independent, so one player can be credited as scorer, assistant and
        /// on-ice at once. A player named as both Assist1 and Assist2 still gets one assist,
        /// because the test is a single or.
        /// </summary>
        private void applyPlayerStat(PlayerBase stat)
        {
            if (stat.Player == this.Scorer)
            {
                stat.IncGoals(1);
                if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2) //Score 
                    stat.IncPPGF(1);
                if (this.GameSituation == GameEnums.GameSituation.SH1 || this.GameSituation == GameEnums.GameSituation.SH2) //Score 
                    stat.IncSHGF(1);
            }
            if (stat.Player == this.Assist1 || stat.Player == this.Assist2)
            {
                stat.IncAssists(1);
                if (this.GameSituation == GameEnums.GameSituation.PP1 || this.GameSituation == GameEnums.GameSituation.PP2)
                    stat.IncPPAssist(1);
                if (this.GameSituation == GameEnums.GameSituation.SH1 || this.GameSituation == GameEnums.GameSituation.SH2)
                    stat.IncSHAssist(1);
            }
            // Situations other than EQ, PP1, PP2, SH1 and SH2 add no plus counter.
            if (this.Positive.Contains(stat.Player))
            {
                switch (this.GameSituation)
                {
                    case GameEnums.GameSituation.EQ:
                        stat.IncPoPEQ(1);
                        break;
                    case GameEnums.GameSituation.PP1:
                        stat.IncPoPPP1(1);
                        break;
                    case GameEnums.GameSituation.PP2:
                        stat.IncPoPPP2(1);
                        break;
                    case GameEnums.GameSituation.SH1:
                        stat.IncPoPSH1(1);
                        break;
                    case GameEnums.GameSituation.SH2:
                        stat.IncPoPSH2(1);
                        break;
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

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
            eventlist.Add(new DisplayEventGoal(this));
        }


        /// <summary>
        /// Iterator method: the StoreGoal is created only when the sequence is enumerated, and anew
        /// on each enumeration.
        /// </summary>
        public IEnumerable<StoreBase> GetStoreList()
        {
            yield return new StoreGoal(this);
        }


        /// <summary>
        /// Compares the id with the scorer, both assistants, which may be null, and every player in
        /// Positive.
        /// </summary>
        internal bool PlayerHasEvent(int playerid)
        {
            if (this.Scorer.Id == playerid)
                return true;
            if (this.Assist1 != null && this.Assist1.Id == playerid)
                return true;
            if (this.Assist2 != null && this.Assist2.Id == playerid)
                return true;
            if (this.Positive.Any(x => x.Id == playerid))
                return true;
            return false;
        }
    }
}
