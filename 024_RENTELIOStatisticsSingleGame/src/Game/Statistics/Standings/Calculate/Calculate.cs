/*
 * Derives one side's game standing from its goals and penalty shots for and against: the result,
 * whether it scored first, cumulative scores after periods 1 and 2, and a score per played period
 * plus the shootout. The constructor stores the side, game and overtime flag and runs create at
 * once, so Standings is ready after construction. Unless hasUnlimitedOT is set, the result, first
 * goal and cumulative scores use only Regular periods, while the per-period-type grid always uses
 * the unfiltered lists. Home and guest slots are filled from this side's view, swapping for and
 * against when it is Guest.
 */
using System;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Standings.Calculate
{
    internal class Calculate
    {
        /// <summary>
        /// Common shape for every scoring event so goals and penalty shots of both sides sort
        /// together; the subclass tells "for" from "against".
        /// </summary>
        abstract class TeamGoal
        {
            public int PeriodNumber { get; set; }
            public int TimeInPeriod { get; set; }
            public GameEnums.HomeGuest TeamType { get; set; }
        }

        class TeamGoalFor : TeamGoal
        {
        }

        class TeamGoalAgainst : TeamGoal
        {
        }

        private GameEnums.HomeGuest teamType;
        private SingleGame.Game.Domain.Game _Game;
        private bool HasUnlimitedOT;

        public Calculate(List<GoalFor> goalfor, List<PenaltyShotFor> penaltyShotFor, List<GoalAgainst> goalAgainsts, List<PenaltyShotAgainst> penaltyShotAgainst, GameEnums.HomeGuest team, SingleGame.Game.Domain.Game game, bool hasUnlimitedOT)
        {
            teamType = team;

            HasUnlimitedOT = hasUnlimitedOT;
            _Game = game;
            create(goalfor, penaltyShotFor, goalAgainsts, penaltyShotAgainst);
        }

        public GameStanding Standings { get; set; }

        private void create(List<GoalFor> gfor, List<PenaltyShotFor> pShotFor, List<GoalAgainst> against, List<PenaltyShotAgainst> pShotAgainst)
        {
            // Without unlimited overtime only Regular-period entries count; otherwise the lists
            // are used as given.
            List<PenaltyShotFor> ListPShotFor = !HasUnlimitedOT ?
                                   pShotFor.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList() :
                                   pShotFor;


            List<PenaltyShotAgainst> ListPShotAgainst = !HasUnlimitedOT ?
                                     pShotAgainst.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList() :
                                     pShotAgainst;


            List<GoalFor> ListGFor = !HasUnlimitedOT ? gfor
                .Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList() : gfor.ToList();

            List<GoalAgainst> ListGAgainst = !HasUnlimitedOT ? against
                .Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList() : against.ToList();

            // A penalty shot counts the same as a goal toward the result.
            int gforcount = ListGFor.Count() + ListPShotFor.Count;
            int gagainstcount = ListGAgainst.Count() + ListPShotAgainst.Count;

            Standings = new GameStanding(teamType, _Game.Setup.Periods.Regular.Count);

            List<TeamGoal> events = new List<TeamGoal>();

            events.AddRange(ListGFor.Select(x => new TeamGoalFor
            {
                PeriodNumber = x.PeriodNumber,
                TeamType = x.Team.TeamType,
                TimeInPeriod = x.TimeInPeriod
            }));
            events.AddRange(ListGAgainst.Select(x => new TeamGoalAgainst
            {
                PeriodNumber = x.PeriodNumber,
                TeamType = x.Team.TeamType,
                TimeInPeriod = x.TimeInPeriod
            }));

            events.AddRange(ListPShotFor.Select(x => new TeamGoalFor
            {
                PeriodNumber = x.PeriodNumber,
                TeamType = x.Team.TeamType,
                TimeInPeriod = x.TimeInPeriod                
            }));

            events.AddRange(ListPShotAgainst.Select(x => new TeamGoalAgainst
            {
                PeriodNumber = x.PeriodNumber,
                TeamType = x.Team.TeamType,
                TimeInPeriod = x.TimeInPeriod
            }));

            // Earliest event by period number, then time in period; ties keep insertion order, so
            // goals for come first. With no events, first is null and FirstGoal ends false.
            var first = events.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).FirstOrDefault();

            // FirstGoal needs the earliest event to be a goal for whose team type matches this
            // side.
            if (first is TeamGoalFor && first.TeamType == teamType)
            {
                Standings.FirstGoal = true;
            }
            else
            {
                Standings.FirstGoal = false;
            }


            // Example: 3 goals plus 1 penalty shot against 4 goals gives 4 to 4, Tied.
            Standings.Result = gforcount > gagainstcount ? TeamResult.TeamGameResult.Win :
                                                   gforcount == gagainstcount ? TeamResult.TeamGameResult.Tied : TeamResult.TeamGameResult.Lost;
            
            CalculateRegularPeriods(ListGFor, ListPShotFor, ListGAgainst, ListPShotAgainst);

            // Exceptions from the per-period-type pass are caught and ignored, leaving the grid
            // with whatever was filled before; the result, first goal and PeriodResults are
            // already set.
            try
            {
                CalculateByPeriodType(gfor.ToList(), pShotFor.ToList(), against.ToList(), pShotAgainst.ToList());
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Fills one cell for each period that is not GWS, counting goals and penalty shots whose
        /// PeriodNumber equals that period's Number; a game with no periods leaves the grid empty.
        /// </summary>
        private void CalculateByPeriodType(List<GoalFor> gfor, List<PenaltyShotFor> pShotFor, List<GoalAgainst> against, List<PenaltyShotAgainst> pShotAgainst)
        {
            if (_Game.Periods == null || !_Game.Periods.Any())
            {
                return;
            }

            foreach (var period in _Game.Periods.Where(x => x.Type != GameEnums.PeriodType.GWS))
            {
                // Types ordered at or after OT carry no period number, so their cell is column 0;
                // a Regular period 3 goes to column 3.
                int? periodnumber = period.Type >= GameEnums.PeriodType.OT ? null : (int?)period.Number;

                int goalcount =
                        gfor.Count(x => x.PeriodNumber == period.Number) +
                        pShotFor.Count(x => x.PeriodNumber == period.Number);

                int goalagainstcount =
                        against.Count(x => x.PeriodNumber == period.Number) +
                        pShotAgainst.Count(x => x.PeriodNumber == period.Number);


                Standings.ByPeriodType[period.Type.ToId(), periodnumber.GetValueOrDefault()] = new GamePeriodResult(teamType, period.Number, period.Type);

                if (teamType == GameEnums.HomeGuest.Home)
                {
                    Standings[period.Type, periodnumber].SetHomeGoals(goalcount);
                    Standings[period.Type, periodnumber].SetGuestGoals(goalagainstcount);
                }
                else
                {
                    Standings[period.Type, periodnumber].SetHomeGoals(goalagainstcount);
                    Standings[period.Type, periodnumber].SetGuestGoals(goalcount);
                }
            }

            var gws = _Game.GWS;

            if (gws != null && gws.IsDecided)
            {
                // A decided shootout scores 1 to 0 for the winner, stored in column 0 of the GWS
                // row.
                Standings.ByPeriodType[GameEnums.PeriodType.GWS.ToId(), 0] = new GamePeriodResult(teamType, 5, GameEnums.PeriodType.GWS);

                // homegoal is 1 when this side won, guestgoal when the other side did; the branch
                // below maps them onto home and guest.
                var homegoal = gws.Winner.TeamType == teamType ? 1 : 0;
                var guestgoal = gws.Winner.TeamType != teamType ? 1 : 0;


                if (teamType == GameEnums.HomeGuest.Home)
                {
                    Standings[GameEnums.PeriodType.GWS, null].SetHomeGoals(homegoal);
                    Standings[GameEnums.PeriodType.GWS, null].SetGuestGoals(guestgoal);
                }
                else
                {
                    Standings[GameEnums.PeriodType.GWS, null].SetHomeGoals(guestgoal);
                    Standings[GameEnums.PeriodType.GWS, null].SetGuestGoals(homegoal);
                }
            }
        }

        /// <summary>
        /// Scores are cumulative: result i counts everything with PeriodNumber up to i, so goals in
        /// periods 1, 1 and 2 give 2 after period 1 and 3 after period 2. Only indices 1 and 2 are
        /// filled.
        /// </summary>
        private void CalculateRegularPeriods(List<GoalFor> gfor, List<PenaltyShotFor> pShotFor, List<GoalAgainst> against, List<PenaltyShotAgainst> pShotAgainst)
        {
            for (int i = 1; i <= 2; i++)
            {
                Standings.PeriodResults[i] = new GamePeriodResult(teamType, i, GameEnums.PeriodType.Regular);

                int goalcount =
                          gfor.Count(x => x.PeriodNumber <= i) +
                        pShotFor.Count(x => x.PeriodNumber <= i);

                int goalagainstcount =
                      against.Count(x => x.PeriodNumber <= i) +
                    pShotAgainst.Count(x => x.PeriodNumber <= i);

                if (teamType == GameEnums.HomeGuest.Home)
                {
                    Standings.PeriodResults[i].SetHomeGoals(goalcount);
                    Standings.PeriodResults[i].SetGuestGoals(goalagainstcount);
                }
                else
                {
                    Standings.PeriodResults[i].SetHomeGoals(goalagainstcount);
                    Standings.PeriodResults[i].SetGuestGoals(goalcount);
                }
            }
        }
    }
}
