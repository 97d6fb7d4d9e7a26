/*
 * Gives one player's face-off counts for a whole game by summing per-period records. The
 * constructor makes one PlayerPeriod for each game period, in period-number order. Every total is
 * recomputed on each read, so increments recorded in a period appear at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class Player: PlayerBase
    {
        public List<PlayerPeriod> PeriodStat { get; private set; }

        /// <summary>
        /// Selects one FOStat per period and adds Won and Lost separately, for example periods 3-1
        /// and 2-4 give 5-5; with no periods the result is 0-0. A new object is returned, so
        /// changing it leaves the period records untouched.
        /// </summary>
        private FOStat getFOStatSum(Func<PlayerPeriod, FOStat> selector)
        {
            var intern = this.PeriodStat.Select(selector);
            return new FOStat() { Won = intern.Sum(x => x.Won), Lost = intern.Sum(x => x.Lost) };
        }
        public FOStat LeftZoneFO
        {
            get
            {
                return this.getFOStatSum(x => x.LeftZoneFO);
            }
        }
        public FOStat RightZoneFO
        {
            get
            {
                return this.getFOStatSum(x => x.RightZoneFO);
            }
        }
        public FOStat NeutralFO
        {
            get
            {
                return this.getFOStatSum(x => x.NeutralFO);
            }
        }
        /// <summary>
        /// Summed period by period, so this counts the left zone in periods where that is the
        /// offensive zone and the right zone in the others.
        /// </summary>
        public FOStat OffensiveFO
        {
            get
            {
                return getFOStatSum(x => x.OffensiveFO);
            }
        }
        public FOStat DefensiveFO
        {
            get
            {
                return getFOStatSum(x => x.DefensiveFO);
            }
        }
        public FOStat TotalFO
        {
            get
            {
                return getFOStatSum(x => x.TotalFO);
            }
        }
        /// <summary>
        /// Needs player.Team.Game.Periods to be set; the period list is fixed here and never added
        /// to later.
        /// </summary>
        public Player(Domain.Player player)
            : base(player)
        {
            this.PeriodStat = new List<PlayerPeriod>();
            foreach (Period period in player.Team.Game.Periods.OrderBy(x => x.Number))
            {
                this.PeriodStat.Add(new PlayerPeriod(period, player));
            }
        }
    }
}
