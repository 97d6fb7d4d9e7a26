/*
 * Counts one team's goals scored and conceded per period, sorted by how many skaters each side had
 * on the ice. Run walks the goals for, the scored penalty shots for, the decisive shootout goal,
 * and then the goals and penalty shots against, adding each into the For or Against table.
 * GetPlayersOnIce derives the skater counts from the penalties active at the goal's time, and
 * GetCountEnum maps them to a bucket. Both tables hold their final values only after Run; the
 * lists passed in are used as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Types.Constants;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate
{
    class Calculate
    {
        private List<GoalFor> GoalsFor;
        private List<GoalAgainst> GoalsAgainst;

        private List<PenaltyShotFor> PenaltyShotsFor;
        private List<PenaltyShotAgainst> PenaltyShotsAgainst;

        private SingleGame.Game.Domain.Game _Game;
        /// <summary>
        /// The side whose point of view For and Against take; it decides which team's penalties
        /// count as its own in GetPlayersOnIce.
        /// </summary>
        private GameEnums.HomeGuest _CurrentTeam;
        public GoalsByPlayerCount For { get; set; }
        public GoalsByPlayerCount Against { get; set; }

        public Calculate(List<GoalFor> goalsFor, List<GoalAgainst> goalsAgainst, List<PenaltyShotFor> pshotFor, List<PenaltyShotAgainst> pshotAgainst, SingleGame.Game.Domain.Game g, GameEnums.HomeGuest e)
        {
            GoalsFor = goalsFor;
            GoalsAgainst = goalsAgainst;
            _Game = g;
            _CurrentTeam = e;
            // Sized by the number of periods, so a goal whose period number exceeds Periods.Count
            // fails on indexing.
            For = new GoalsByPlayerCount(e, g.Periods.Count);
            Against = new GoalsByPlayerCount(e, g.Periods.Count);
            PenaltyShotsFor = pshotFor;
            PenaltyShotsAgainst = pshotAgainst;
        }

        public void Run()
        {
            foreach (var gf in GoalsFor)
            {
                var playersOnIce = GetPlayersOnIce(gf);
                var countResult = GetCountEnum(playersOnIce.Item1, playersOnIce.Item2);
                // Goals whose skater counts match no bucket are skipped entirely, including their
                // empty-net count.
                if (countResult == null) continue;

                // The empty-net count is added in addition to one of the buckets below, so an
                // empty-net goal appears both under ENG and under GWS, PS or its skater-count
                // bucket.
                if (gf.IsENG)
                {
                    For[gf.PeriodNumber][TeamGoalsForAgainst.POICountEnum.ENG] += 1;
                }

                // The shootout and penalty-shot flags take precedence over the skater-count
                // bucket.
                if (gf.IsGWS)
                {
                    For[gf.PeriodNumber][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
                }
                else if (gf.IsPS)
                {
                    For[gf.PeriodNumber][TeamGoalsForAgainst.POICountEnum.PS] += 1;
                }
                else
                {
                    For[gf.PeriodNumber][countResult.Value] += 1;
                }
            }

            // Only scored penalty shots add to PS; misses are ignored.
            foreach(var ps in PenaltyShotsFor)
            {
                if (ps.Scored)
                {
                    For[ps.PeriodNumber][TeamGoalsForAgainst.POICountEnum.PS] += 1;
                }
            }

            // The decisive shootout goal is booked in the period of type GWS for whichever side
            // scored it. Single throws unless exactly one such period exists.
            var gws = _Game.GWS?.GetDecisiveGoal();
            if(gws != null)
            {
                var pPeriodNo = _Game.Periods.Single(x => x.Type == GameEnums.PeriodType.GWS).Number;
                if(gws.Team.TeamType == _CurrentTeam)
                {
                    For[pPeriodNo][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
                }
                else
                {
                    Against[pPeriodNo][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
                }
            }

            foreach (var ga in GoalsAgainst)
            {
                var playersOnIce = GetPlayersOnIce(ga);
                var countResult = GetCountEnum(playersOnIce.Item1, playersOnIce.Item2);
                if (countResult == null) continue;

                if (ga.IsENG)
                {
                    Against[ga.PeriodNumber][TeamGoalsForAgainst.POICountEnum.ENG] += 1;
                }
               
                if (ga.IsGWS)
                {
                    Against[ga.PeriodNumber][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
                }
                else if (ga.IsPS)
                {
                    Against[ga.PeriodNumber][TeamGoalsForAgainst.POICountEnum.PS] += 1;
                }
                else
                {
                    Against[ga.PeriodNumber][countResult.Value] += 1;
                }
            }

            foreach(var ps in PenaltyShotsAgainst)
            {
                if (ps.Scored)
                {
                    Against[ps.PeriodNumber][TeamGoalsForAgainst.POICountEnum.PS] += 1;
                }
            }
        }

        /// <summary>
        /// Returns (own, opponent) skaters. Regular periods assume 5 and overtime uses the
        /// configured OT skater count. Each side loses one per strength-affecting penalty at the
        /// goal's time, and the result is floored at GameConstants.OnIceMinSkaterCount. Example: a
        /// regular period with the current team Home, 1 home penalty and 0 guest penalties gives
        /// (4, 5).
        /// </summary>
        public Tuple<int, int> GetPlayersOnIce(Goal g)
        {
            var stdskatercount = (g.Period.Type == GameEnums.PeriodType.OT) ?
                                                                            _Game.Setup.Periods.OT.SkaterCount : 5;

            var homepenaltycount = _Game.HomeTeam.Helper.Penalty.GSAffectingPenaltiesAtTime(g.TotalTime);
            var guestpenaltycount = _Game.GuestTeam.Helper.Penalty.GSAffectingPenaltiesAtTime(g.TotalTime);

            var forteampoic = (_CurrentTeam == GameEnums.HomeGuest.Home) ? (stdskatercount - homepenaltycount) :
                                                                           (stdskatercount - guestpenaltycount);
            forteampoic = Math.Max(GameConstants.OnIceMinSkaterCount, forteampoic);

            var againstteampoic = (_CurrentTeam == GameEnums.HomeGuest.Home) ? (stdskatercount - guestpenaltycount) :
                                                                               (stdskatercount - homepenaltycount);
            againstteampoic = Math.Max(GameConstants.OnIceMinSkaterCount, againstteampoic);

            return new Tuple<int, int>(forteampoic, againstteampoic);
        }

        /// <summary>
        /// Covers every pair with both counts from 3 to 5; any count outside that range returns
        /// null. Example: (4, 5) gives FourOnFive, (2, 5) gives null.
        /// </summary>
        public TeamGoalsForAgainst.POICountEnum? GetCountEnum(int plrsFor, int plrsAgainst)
        {

            if (plrsFor == 5 && plrsAgainst == 5)
                return TeamGoalsForAgainst.POICountEnum.FiveOnFive;
            if (plrsFor == 5 && plrsAgainst == 4)
                return TeamGoalsForAgainst.POICountEnum.FiveOnFour;
            if (plrsFor == 5 && plrsAgainst == 3)
                return TeamGoalsForAgainst.POICountEnum.FiveOnThree;
            if (plrsFor == 4 && plrsAgainst == 4)
                return TeamGoalsForAgainst.POICountEnum.FourOnFour;
            if (plrsFor == 4 && plrsAgainst == 3)
                return TeamGoalsForAgainst.POICountEnum.FourOnThree;
            if (plrsFor == 3 && plrsAgainst == 3)
                return TeamGoalsForAgainst.POICountEnum.ThreeOnThree;
            if (plrsFor == 3 && plrsAgainst == 4)
                return TeamGoalsForAgainst.POICountEnum.ThreeOnFour;
            if (plrsFor == 3 && plrsAgainst == 5)
                return TeamGoalsForAgainst.POICountEnum.ThreeOnFive;
            if (plrsFor == 4 && plrsAgainst == 5)
                return TeamGoalsForAgainst.POICountEnum.FourOnFive;

            return null;
        }
    }
}
