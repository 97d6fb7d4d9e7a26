using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Display;

namespace RENTELIO.Selderex.Client.ToI.Types.Display
{
    /// <summary>
    /// Turns statistics display events into DisplayEvent rows. The base Translate picks the
    /// concrete overload from EventType. Each overload sets its own fields, then SetData copies the
    /// shared ones and returns the same object, so the calls chain.
    /// </summary>
    internal static class DisplayEventExtensions
    {
        /// <summary>
        /// Changes and returns res itself; no new object is made.
        /// </summary>
        internal static DisplayEvent SetData(this DisplayEvent res, DisplayEventBase x)
        {
            res.CreatedAt = x.CreatedAt;
            res.EventId = x.EventId;
            res.EventType = x.EventType;
            res.PeriodNumber = x.PeriodNumber;
            res.TimeInPeriod = x.TimeInPeriod;
            return res;
        }
        internal static DisplayEvent Translate(this DisplayEventClock x)
        {
            return new DisplayEvent()
            {
                ClockRunning = x.IsRunning,
            }.SetData(x);
        }
        internal static DisplayEvent Translate(this DisplayEventShift x)
        {
            var res = new DisplayEvent()
            {
                ClockRunning = x.ClockRunning,
                PlayersInDisplay = x.PlayersInDisplay,
                PlayersOutDisplay = x.PlayersOutDisplay
            }.SetData(x);

            return res;
        }
        internal static DisplayEvent Translate(this DisplayEventPositionSwitch x)
        {
            return new DisplayEvent()
            {
                Info = x.DisplayInfo,
            }.SetData(x);
        }

        /// <summary>
        /// Depends on EventType matching the object's class, because `as` yields null on a mismatch
        /// and the chosen overload then reads from null; any other event type throws
        /// NotImplementedException.
        /// </summary>
        internal static DisplayEvent Translate(this DisplayEventBase x)
        {
            switch (x.EventType)
            {
                case Base.Enums.GameEnums.EventTypeTOI.Shift:
                    return (x as DisplayEventShift).Translate();
                case Base.Enums.GameEnums.EventTypeTOI.GameClock:
                    return (x as DisplayEventClock).Translate();
                case Base.Enums.GameEnums.EventTypeTOI.PositionSwitch:
                    return (x as DisplayEventPositionSwitch).Translate();
                default:
                    throw new System.NotImplementedException(string.Format("DisplayEvent of type {0}", x.EventType));

            }

        }

        /// <summary>
        /// Inside the generic lambda, x has type T, so overload resolution picks the
        /// DisplayEventBase overload, and the actual class is chosen by its EventType switch.
        /// </summary>
        internal static List<DisplayEvent> Translate<T>(this IEnumerable<T> displList) where T : DisplayEventBase
        {
            return displList.Select(x => Translate(x)).ToList();
        }
    }
}
