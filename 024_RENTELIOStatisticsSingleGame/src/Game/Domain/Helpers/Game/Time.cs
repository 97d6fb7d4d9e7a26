/*
 * Converts between a period-relative time and a total game time, and gives the game's end time and
 * regulation length. Played periods use their actual lengths; periods not yet in Game.Periods fall
 * back to the setup's regular period count and length.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Game
{
    public class Time : Base
    {
        internal Time(Domain.Game game) : base(game) { }

        /// <summary>
        /// For a known period, adds the actual lengths of all lower-numbered periods to the time in
        /// period; the nullable sum turns an empty set into 0. Otherwise every earlier period is
        /// assumed to have the regular length: with length 1200, period 3 at 300 gives 2700.
        /// Unplayed numbers beyond the regular count throw.
        /// </summary>
        public int GetTotalTime(int periodnumber, int timeinperiod) // Period can be GW
        {
            if (this.Game.Periods.Any(x => x.Number == periodnumber))
            {
                return (this.Game.Periods.Where(x => x.Number < periodnumber).Sum(x => (int?)x.ActualLength) ?? 0) + timeinperiod;
            }

            if (periodnumber > Game.Setup.Periods.Regular.Count)
            {
                throw new ValidationException($"GetTotalTime: Period {periodnumber} does not exist. GameId: {Game.Id}");
            }

            return Game.Setup.Periods.Regular.Length * (periodnumber - 1) + timeinperiod;
        }

        /// <summary>
        /// True exactly when GetTotalTime would not throw for this period number.
        /// </summary>
        public bool CanGetTotalTime(int periodNumber)
        {
            return Game.Periods.Any(x => x.Number == periodNumber) || periodNumber <= Game.Setup.Periods.Regular.Count;
        }

        /// <summary>
        /// With an OT period present, sums the actual lengths of all periods; otherwise returns the
        /// regulation total, count times length, even before periods have ended.
        /// </summary>
        public int TotalEndTime
        {
            get
            {
                if (Game.Periods.Any(x => x.Type == GameEnums.PeriodType.OT)) // OT or GWS
                {
                    return Game.Periods.Sum(x => x.ActualLength);
                }
                else
                {
                    return Game.Setup.Periods.Regular.Count * Game.Setup.Periods.Regular.Length;
                }
            }
        }

        /// <summary>
        /// Inverse of GetTotalTime: subtracts the period's start in total time.
        /// </summary>
        public int TimeInPeriod(int periodnumber, int totaltime)
        {
            return totaltime - GetTotalTime(periodnumber, 0);
        }

        // Divide by this to get totalperiod lengt (e.g. 60*3 = 180)
        public int GAADivider
        {
            get
            {
                return Game.Setup.Periods.Regular.Count * Game.Setup.Periods.Regular.Length;
            }
        }
    }
}
