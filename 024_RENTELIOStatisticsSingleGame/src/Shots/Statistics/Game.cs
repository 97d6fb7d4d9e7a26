/*
 * Builds one game's shot statistics from a domain game. Home and guest Team stats are created and
 * filled by each domain team, then given scoring-chance results, with each side's own Calculate
 * passed first and the opponent's second. When the game has a GWS period, it is settled afterwards
 * by crediting one goal and shot to the winner, and a goal and shot against to the other side.
 * Per-period home and guest pairs are collected last. UpdateShotStore later feeds both shot stores
 * with each side's actions for and against.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics {

    public class Game {

        public Team HomeStat { get; private set; }

        public Team GuestStat { get; private set; }

        public Domain.Game DomainGame { get; private set; }

        public PeriodStatList PeriodStat { get; private set; }

        /// <summary>
        /// With isClientTeam true, the client side (home when IsHomeClient) is credited, otherwise
        /// the other side. The credit is made at team level and, when a GWS period entry exists, at
        /// that period level too.
        /// </summary>
        private void setGWSStatForTeam(Domain.Game domaingame, bool isClientTeam) {
            Team st, opp;
            if (isClientTeam) {
                st = domaingame.IsHomeClient ? HomeStat : GuestStat;
                opp = domaingame.IsHomeClient ? GuestStat : HomeStat;
            } else {
                st = domaingame.IsHomeClient ? GuestStat : HomeStat;
                opp = domaingame.IsHomeClient ? HomeStat : GuestStat;
            }
            st.IncGoalFor();
            st.IncShotsOnGoal(1);
            opp.IncGoalAgainst();
            opp.IncShotsOnGoalAgainst(1);

            TeamPeriod st_period = st.PeriodStat.SingleOrDefault(x => x.Period.Type.Equals(GameEnums.PeriodType.GWS));
            if (st_period != null) {
                st_period.IncGoalFor();
                st_period.IncShotsOnGoal(1);
            }
            TeamPeriod opp_period = opp.PeriodStat.SingleOrDefault(x => x.Period.Type.Equals(GameEnums.PeriodType.GWS));
            if (opp_period != null) {
                opp_period.IncGoalAgainst();
                opp_period.IncShotsOnGoalAgainst(1);
            }
        }

        /// <summary>
        /// Returns early when there is no GWS period, and SingleOrDefault throws if there are two.
        /// Only the client team's GWS actions are examined.
        /// </summary>
        private void checkGWS(Domain.Game domaingame) {
            if (domaingame.Periods.SingleOrDefault(x => x.Type.Equals(GameEnums.PeriodType.GWS)) == null)
                return;
            var gwsShotsHome = domaingame.IsHomeClient ? domaingame.HomeTeam.ActionsFor.Where(x => x.IsGWS) : domaingame.GuestTeam.ActionsFor.Where(x => x.IsGWS);
            var goalMatchDownList = getOpponentGoals(gwsShotsHome);
            // The client wins when its scored GWS count exceeds the opponent figure: 2 scored
            // against a maximum of 1 gives true. A 1 to 1 tie, or a null figure, gives false and
            // credits the other side.
            var isHomeWinner = goalMatchDownList.HasValue ? gwsShotsHome.Count(x => x.IsScoredGWS) > goalMatchDownList : false;
            setGWSStatForTeam(domaingame, isHomeWinner);
        }

        /// <summary>
        /// Takes the opponent goal count stored on each G, SSG and SPG action's Opposite and keeps
        /// the highest per type. It returns the largest of these, or null when none of the three
        /// types occur; a missing SSG or SPG count counts as 0.
        /// </summary>
        public int? getOpponentGoals(IEnumerable<ActionBase> gwsShots) {
            var gfGoals = gwsShots.Where(x => x.Type == GameEnums.ActionType.G).Select(x => x as ActionGoalFor).OrderByDescending(x => x.Opposite.GoalsFor).FirstOrDefault();
            var ssgGoals = gwsShots.Where(x => x.Type == GameEnums.ActionType.SSG).Select(x => x as ActionSSGFor).OrderByDescending(x => x.Opposite.GoalsFor).FirstOrDefault();
            var spgGoals = gwsShots.Where(x => x.Type == GameEnums.ActionType.SPG).Select(x => x as ActionSPGFor).OrderByDescending(x => x.Opposite.GoalsFor).FirstOrDefault();
            var listCount = new List<int>();
            if (gfGoals != null)
                listCount.Add(gfGoals.Opposite.GoalsFor);
            if (ssgGoals != null)
                listCount.Add(ssgGoals.Opposite.GoalsFor ?? 0);
            if (spgGoals != null)
                listCount.Add(spgGoals.Opposite.GoalsFor ?? 0);
            return listCount.Any() ? listCount.Max(x => x) : default(int?);
        }

        public Game(Domain.Game domaingame) {
            DomainGame = domaingame;
            HomeStat = new Team(domaingame.HomeTeam);
            GuestStat = new Team(domaingame.GuestTeam);


            var chTypeStoreFirst = new ChanceTypeStore(domaingame.HomeTeam);
            var chTypeStoreSecond = new ChanceTypeStore(domaingame.GuestTeam);

            var chCalcFirst = new Calculate(chTypeStoreFirst, GameEnums.HomeGuest.Home);
            var chCalcSecond = new Calculate(chTypeStoreSecond, GameEnums.HomeGuest.Guest);


            // checkGWS only increments counters, so it runs after both domain teams have applied
            // their statistics.
            domaingame.HomeTeam.ApplyStatistics(HomeStat);
            domaingame.GuestTeam.ApplyStatistics(GuestStat);
            HomeStat.ApplyChancesStat(chCalcFirst, chCalcSecond);
            GuestStat.ApplyChancesStat(chCalcSecond, chCalcFirst);
            checkGWS(domaingame);
            PeriodStat = new PeriodStatList();
            // Pairs each period with the team entries holding that same period object; Single
            // throws unless each team has exactly one.
            foreach (var period in domaingame.Periods)
                PeriodStat.Add(period.Number, new PeriodStat {
                    Period = period,
                    Home = HomeStat.PeriodStat.Single(x => x.Period == period),
                    Guest = GuestStat.PeriodStat.Single(x => x.Period == period)
                });
        }

        /// <summary>
        /// Takes a game from the separate Game.Domain namespace, so it is not called from the
        /// constructor. Each team's actions go in as shots for its own store and as shots against
        /// the other team's store.
        /// </summary>
        public void UpdateShotStore(RENTELIO.Statistics.SingleGame.Game.Domain.Game game) {
            HomeStat.ShotsStore.ApplyFor(game, DomainGame.HomeTeam.ActionsFor);
            HomeStat.ShotsStore.ApplyAgainst(game, DomainGame.GuestTeam.ActionsFor);
            GuestStat.ShotsStore.ApplyFor(game, DomainGame.GuestTeam.ActionsFor);
            GuestStat.ShotsStore.ApplyAgainst(game, DomainGame.HomeTeam.ActionsFor);
        }

    }
}
