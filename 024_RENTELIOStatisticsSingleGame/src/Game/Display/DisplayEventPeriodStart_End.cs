/*
 * Builds the period start and end entries of the display list from a Period; both use event id 0
 * and no creation time, and each name is the enum description formatted with the period's
 * start/end name.
 */
using System;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventPeriodStart : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.PeriodStart;

        /// <summary>
        /// Placed at time 0 of the period, with total game time computed from the period number and
        /// 0.
        /// </summary>
        public DisplayEventPeriodStart(Period period) : base(period.Game, 0, period.Number, period.Game.Helper.Time.GetTotalTime(period.Number, 0), 0, null)
        {
            EventName = string.Format(DisplayEventType.PeriodStart.ToEnumDescription(), period.DisplayStartEndName);
        }
    }

    public class DisplayEventPeriodEnd : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.PeriodEnd;

        /// <summary>
        /// Placed at the period's actual length, which gives both the time in period and, with the
        /// period number, the total game time.
        /// </summary>
        public DisplayEventPeriodEnd(Period period) : base(period.Game, 0, period.Number, period.Game.Helper.Time.GetTotalTime(period.Number, period.ActualLength), period.ActualLength, null)
        {
            EventName = string.Format(DisplayEventType.PeriodEnd.ToEnumDescription(), period.DisplayStartEndName);
        }
    }
}
