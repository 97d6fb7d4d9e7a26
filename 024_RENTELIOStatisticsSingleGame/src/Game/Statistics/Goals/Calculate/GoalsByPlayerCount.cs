/*
 * Holds goal counts per period and per skater-count bucket for one side. GoalsByPlayerCount keeps
 * one GoalsByPOICountPeriod per period number, created on first access. Total sums them into a
 * fresh object. GoalsByPOICountPeriod stores twelve integer counters addressed by the bucket's
 * ToId value.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate
{
    public class GoalsByPlayerCount
    {
        GameEnums.HomeGuest _Team;
        GoalsByPOICountPeriod[] PeriodGoals;

        public GoalsByPlayerCount(GameEnums.HomeGuest team, int maxPeriods)
        {
            _Team = team;
            // One slot more than the period count, so period numbers 1 to maxPeriods index
            // directly; slot 0 is filled only if period 0 is requested.
            PeriodGoals = new GoalsByPOICountPeriod[maxPeriods + 1];
        }

        public GoalsByPOICountPeriod this[int periodno]
        {
            get
            {
                // Reading a period creates its counter set, so += on an untouched period starts
                // from 0.
                if (PeriodGoals[periodno] == null) PeriodGoals[periodno] = new GoalsByPOICountPeriod(_Team, periodno);

                return PeriodGoals[periodno];
            }

            set => PeriodGoals[periodno] = value;
        }

        /// <summary>
        /// Builds a new object with no period number on each read. Periods never accessed are
        /// skipped, and changes to the result do not reach the per-period data.
        /// </summary>
        public GoalsByPOICountPeriod Total
        {
            get
            {
                var total = new GoalsByPOICountPeriod(_Team, null);
                foreach (var p in PeriodGoals)
                {
                    if (p == null) continue;

                    total[TeamGoalsForAgainst.POICountEnum.FiveOnFive] += p[TeamGoalsForAgainst.POICountEnum.FiveOnFive];
                    total[TeamGoalsForAgainst.POICountEnum.FiveOnFour] += p[TeamGoalsForAgainst.POICountEnum.FiveOnFour];
                    total[TeamGoalsForAgainst.POICountEnum.FiveOnThree] += p[TeamGoalsForAgainst.POICountEnum.FiveOnThree];
                    total[TeamGoalsForAgainst.POICountEnum.FourOnFive] += p[TeamGoalsForAgainst.POICountEnum.FourOnFive];
                    total[TeamGoalsForAgainst.POICountEnum.FourOnFour] += p[TeamGoalsForAgainst.POICountEnum.FourOnFour];
                    total[TeamGoalsForAgainst.POICountEnum.FourOnThree] += p[TeamGoalsForAgainst.POICountEnum.FourOnThree];
                    total[TeamGoalsForAgainst.POICountEnum.ThreeOnFive] += p[TeamGoalsForAgainst.POICountEnum.ThreeOnFive];
                    total[TeamGoalsForAgainst.POICountEnum.ThreeOnFour] += p[TeamGoalsForAgainst.POICountEnum.ThreeOnFour];
                    total[TeamGoalsForAgainst.POICountEnum.ThreeOnThree] += p[TeamGoalsForAgainst.POICountEnum.ThreeOnThree];
                    total[TeamGoalsForAgainst.POICountEnum.ENG] += p[TeamGoalsForAgainst.POICountEnum.ENG];
                    total[TeamGoalsForAgainst.POICountEnum.PS] += p[TeamGoalsForAgainst.POICountEnum.PS];
                    total[TeamGoalsForAgainst.POICountEnum.GWS] += p[TeamGoalsForAgainst.POICountEnum.GWS];
                }
                return total;
            }
        }
    }


    public class GoalsByPOICountPeriod
    {
        GameEnums.HomeGuest Team;
        int? _PeriodNo;

        /// <summary>
        /// Twelve slots, one per bucket summed in Total; a ToId value outside 0 to 11 throws on
        /// access.
        /// </summary>
        int[] GoalsByPOIPeriods = new Int32[12];

        public GoalsByPOICountPeriod(GameEnums.HomeGuest team, int? period)
        {
            this.Team = team;
            _PeriodNo = period;
        }

        public int this[TeamGoalsForAgainst.POICountEnum type]
        {
            get => GoalsByPOIPeriods[type.ToId()];
            set => GoalsByPOIPeriods[type.ToId()] = value;
        }

        public int? PeriodNo => _PeriodNo;
    }
}
