/*
 * Counts, per goalkeeper, the goals a team conceded, sorted into the same skater-count buckets as
 * the team totals. Run walks the given goals against. It then adds the losing goalkeeper of a
 * decisive shootout and every scored penalty shot from the team's own PenaltyShotAgainst list.
 * Results collect in Result, keyed by goalkeeper. GetPlayersOnIce and GetCountEnum repeat the
 * skater-count logic used for team totals, with the current side taken from team.IsHome.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate;
using RENTELIO.Types.Constants;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate
{
    public class CalculateGKGoalAgainst
    {
        private List<GoalAgainst> GoalAgainst;
        public TeamGKGoalAgainstList Result { get; set; }
        /// <summary>
        /// Home or Guest as derived from team.IsHome in the constructor; decides which penalties
        /// count as the team's own.
        /// </summary>
        public GameEnums.HomeGuest _CurrentTeam;
        private Domain.Game Game;
        private Domain.Team Team { get; set; }

        public CalculateGKGoalAgainst(Domain.Game game, Domain.Team team, List<GoalAgainst> data)
        {
            GoalAgainst = data; this.Game = game; this.Team = team;
            _CurrentTeam = (team.IsHome) ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
            Result = new TeamGKGoalAgainstList();
        }

        public void Run()
        {
            // RS Goals
        foreach (var ga in GoalAgainst)
        {
                var playersOnIce = GetPlayersOnIce(ga);
                var countResult = GetCountEnum(playersOnIce.Item1, playersOnIce.Item2);
                // Empty-net goals, goals with no recorded goalkeeper and goals whose skater counts
                // fit no bucket add nothing for any goalkeeper.
                if (countResult == null || ga.IsENG || ga.Goalkeeper == null)
                {
                    continue;
                }
                // The GWS and PS flags take precedence over the skater-count bucket.
                if (ga.IsGWS)
                {
                    Result[ga.Goalkeeper][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
                } else if (ga.IsPS)
                {
                    Result[ga.Goalkeeper][TeamGoalsForAgainst.POICountEnum.PS] += 1;
                }
                else
                {
                    Result[ga.Goalkeeper][countResult.Value] += 1;
                }
        }

            if (Game.GWS != null)
            {
                // Only a losing goalkeeper from this team is charged the shootout goal; the other
                // team's goalkeeper is left out here.
                var loosingGK = Game.GWS.GetLoosingGKOrNull();
                if (loosingGK != null && loosingGK.Team.Id == Team.Id) Result[loosingGK][TeamGoalsForAgainst.POICountEnum.GWS] += 1;
            }

            // Penalty Shots
            if (Team.PenaltyShotAgainst == null) return;

            // Penalty shots come from the team itself, not from the list given to the constructor.
            // Missed shots and shots without a goalkeeper are skipped.
            foreach (var shot in Team.PenaltyShotAgainst)
            {
                var gk = shot.Goalkeeper;
                if (gk != null && shot.Scored) Result[gk][TeamGoalsForAgainst.POICountEnum.PS]++;
            }
        }

        /// <summary>
        /// Returns (own, opponent) skaters: 5 in regular periods or the OT skater count in
        /// overtime, minus each side's strength-affecting penalties at the goal's time, floored at
        /// GameConstants.OnIceMinSkaterCount. Example: overtime with 3 skaters, current team Guest,
        /// 0 guest penalties and 1 home penalty gives (3, 2) before the floor is applied.
        /// </summary>
        public Tuple<int, int> GetPlayersOnIce(Goal g)
        {
            var stdskatercount = (g.Period.Type == GameEnums.PeriodType.OT) ?
                                                                            Game.Setup.Periods.OT.SkaterCount : 5;

            var homepenaltycount = Game.HomeTeam.Helper.Penalty.GSAffectingPenaltiesAtTime(g.TotalTime);
            var guestpenaltycount = Game.GuestTeam.Helper.Penalty.GSAffectingPenaltiesAtTime(g.TotalTime);

            var forteampoic = (_CurrentTeam == GameEnums.HomeGuest.Home) ? (stdskatercount - homepenaltycount) :
                                                                           (stdskatercount - guestpenaltycount);
            forteampoic = Math.Max(GameConstants.OnIceMinSkaterCount, forteampoic);

            var againstteampoic = (_CurrentTeam == GameEnums.HomeGuest.Home) ? (stdskatercount - guestpenaltycount) :
                                                                               (stdskatercount - homepenaltycount);
            againstteampoic = Math.Max(GameConstants.OnIceMinSkaterCount, againstteampoic);

            return new Tuple<int, int>(forteampoic, againstteampoic);
        }

        /// <summary>
        /// Any own or opponent count outside 3 to 5 yields null, which makes Run skip the goal.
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
