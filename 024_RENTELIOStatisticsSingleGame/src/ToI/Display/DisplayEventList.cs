/*
 * Collects display events from both teams and the game clock into one list. It then sorts them
 * into a new list and numbers each entry's MainSort from 1 in that order.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Display
{
    /// <summary>
    /// Hint: Should contain & order all ToI events
    /// </summary>
    public class DisplayEventList : List<DisplayEventBase>
    {
        private DisplayEventList() { }

        internal DisplayEventList(IEnumerable<DisplayEventBase> other) : base(other)
        {
        }

        public static DisplayEventList SortDisplayList(DisplayEventList list)
        {
            return SortDisplayList(list.ToList());
        }

        public static DisplayEventList SortDisplayList(List<DisplayEventBase> list)
        {
            var ret = new DisplayEventList();

            // Ties on period, time and creation moment fall to EventSort. A running-clock shift
            // (1) comes first, then a stopped clock (2), a stopped-clock shift (3) and a running
            // clock (4).
            var sorted = list.OrderBy(x => x.PeriodNumber)
                .ThenBy(x => x.TimeInPeriod)
                .ThenBy(x => x.CreatedAt)
                .ThenBy(x => x.EventSort)
                .ThenBy(x => x.EventId);

            int i = 0;
            foreach (var ev in sorted)
            {
                // The counter is incremented before it is assigned, so MainSort starts at 1. The
                // same event objects are updated and added to the new list.
                i++;
                ev.MainSort = i;
                ret.Add(ev);
            }

            return ret;
        }

        internal static DisplayEventList Construct(Domain.Game game)
        {
            var dlist = new DisplayEventList();

            // The order of these three calls only matters for events equal on all five sort keys,
            // because LINQ OrderBy is stable.
            game.HomeTeam.CreateDisplayEvents(dlist);
            game.GuestTeam.CreateDisplayEvents(dlist);
            game.CreateDisplayEvents(dlist); //clock

            return SortDisplayList(dlist);
        }

    }
}
