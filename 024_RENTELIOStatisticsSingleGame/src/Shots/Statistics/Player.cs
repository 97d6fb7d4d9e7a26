/*
 * Holds a player's whole-game statistics plus one PlayerPeriod per game period, created in
 * period-number order. Each period has its own counters and, for goalkeeper positions, its own
 * Goalkeeper object.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics {

    public class Player : PlayerBase {

        public List<PlayerPeriod> PeriodStat { get; private set; }

        public Player(Domain.Player player)
            : base(player) {
            PeriodStat = new List<PlayerPeriod>();
            foreach (var period in player.Team.Game.Periods.OrderBy(x => x.Number))
                PeriodStat.Add(new PlayerPeriod(period.Number, player));
        }

        /// <summary>
        /// Drops goalkeeper stats from the game total and from every period, so HasGKStat becomes
        /// false throughout.
        /// </summary>
        internal void ClearGKStat() {
            GKStat = null;
            foreach (var period in PeriodStat)
                period.GKStat = null;
        }
    }

    public class PlayerPeriod : PlayerBase {

        public int Period { get; private set; }

        public PlayerPeriod(int period, Domain.Player player)
            : base(player) {
            Period = period;
        }
    }
}
