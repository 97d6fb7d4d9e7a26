/*
 * Answers questions about the game's periods by filtering and ordering Game.Periods by number,
 * type and status. The time-based lookup maps a total game time back to a period using the Time
 * helper's period boundaries, so both helpers must read the same game.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Game
{
    public class Period : Base
    {
        internal Period(Domain.Game game) : base(game) { }

        /// <summary>
        /// Single throws when no period, or more than one, has this number; GetPeriodOrNull returns
        /// null for none instead.
        /// </summary>
        internal Domain.Period GetPeriod(int number)
        {
            return Game.Periods.Single(x => x.Number == number);
        }

        internal Domain.Period GetPeriodOrNull(int number)
        {
            return Game.Periods.SingleOrDefault(x => x.Number == number);
        }

        /// <summary>
        /// Highest-numbered period whose type is not GWS, or null when there is none.
        /// </summary>
        internal Domain.Period LastNonGWSPeriod
        {
            get
            {
                return Game.Periods.Where(x => x.Type != GameEnums.PeriodType.GWS).OrderByDescending(x => x.Number).FirstOrDefault();
            }
        }

        internal Domain.Period LastEndedPeriod
        {
            get
            {
                return Game.Periods.Where(x => x.Status == GameEnums.PeriodStatus.Ended).OrderByDescending(x => x.Number).FirstOrDefault();
            }
        }

        public Domain.Period LastPeriod
        {
            get
            {
                return Game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            }
        }

        internal bool HasEndedPeriod
        {
            get
            {
                return this.LastEndedPeriod != null;
            }
        }

        internal bool HasPeriodInProgress
        {
            get
            {
                return this.Game.Periods.Any(x => x.Status == GameEnums.PeriodStatus.InProgress);
            }
        }

        internal bool HasGWSPeriod
        {
            get
            {
                return this.Game.Periods.Any(x => x.Type == GameEnums.PeriodType.GWS);
            }
        }

        /// <summary>
        /// Walks periods in number order and returns the first whose range (start, end] contains
        /// the time, with start and end taken from Time.GetTotalTime. Example: with periods of
        /// 1200, time 1200 falls in period 1 and 1201 in period 2; time 0 matches no period, so
        /// null is returned.
        /// </summary>
        internal Domain.Period GetPeriodFromTime(int totaltime)
        {
            foreach (var period in Game.Periods.OrderBy(x => x.Number))
            {
                var pstart = Game.Helper.Time.GetTotalTime(period.Number, 0);
                var pend = Game.Helper.Time.GetTotalTime(period.Number, period.ActualLength);

                if (totaltime > pstart && totaltime <= pend)
                {
                    return period;
                }
            }

            return null;
        }

        /// <summary>
        /// Null when no period covers the time, otherwise that period's number.
        /// </summary>
        public int? GetPeriodNumberFromTime(int totaltime)
        {
            var p = GetPeriodFromTime(totaltime);

            if (p == null)
            {
                return null;
            }

            return p.Number;
        }


    }
}
