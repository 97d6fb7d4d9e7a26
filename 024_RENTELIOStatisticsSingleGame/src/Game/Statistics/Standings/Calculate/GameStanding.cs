/*
 * Collects one side's standing: its result, the first-goal flag and two tables of period results
 * sized from the regular period count and filled by Calculate.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Standings.Calculate
{
    internal class GameStanding
    {
        private GameEnums.HomeGuest Team;

        public int RegularPeriodCount { get; set; }

        public GameStanding(GameEnums.HomeGuest team,int regularPeriodCount)
        {
            Team = team;
            PeriodResults = new GamePeriodResult[regularPeriodCount + 1];
            // Rows are indexed by the period type's ToId value and columns by period number; the
            // indexer below maps a null period number to column 0.
            ByPeriodType = new GamePeriodResult[5, regularPeriodCount + 1];
            RegularPeriodCount = regularPeriodCount;

        }

        public GamePeriodResult[] PeriodResults;

        public GamePeriodResult[,] ByPeriodType;

        public GamePeriodResult this[int periono]
        {
            get { return PeriodResults[periono]; }
        }

        public GamePeriodResult this[GameEnums.PeriodType periodType, int? periodNo]
        {
            get { return ByPeriodType[(periodType).ToId(), periodNo.GetValueOrDefault()]; }
        }

        public TeamResult.TeamGameResult Result { get; set; }

        public bool FirstGoal { get; set; }
    }
}
