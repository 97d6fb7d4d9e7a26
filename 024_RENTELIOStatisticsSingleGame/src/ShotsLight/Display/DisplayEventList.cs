/*
 * Holds both teams' display events in one list ordered for display. Construct has the home team
 * and then the guest team add their events, and SortDisplayList orders them and assigns MainSort
 * positions.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Display
{
    using System.Collections.Generic;
    using System.Linq;

    using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;

    public class DisplayEventList : List<DisplayEvent>
    {
        /// <summary>
        /// Private, so outside code gets lists only through the sorting method or the internal
        /// constructors.
        /// </summary>
        private DisplayEventList() { }

        internal DisplayEventList(IOrderedEnumerable<DisplayEvent> other)
            : base(other)
        {
        }
        internal DisplayEventList(IEnumerable<DisplayEvent> other)
            : base(other)
        {
        }

        /// <summary>
        /// ToList turns the argument into a plain List, so the call binds to the List overload
        /// instead of recursing into this one.
        /// </summary>
        public static DisplayEventList SortDisplayList(DisplayEventList list) { return SortDisplayList(list.ToList()); }
        /// <summary>
        /// Orders by period, then time in period, then creation time, then event id as the final
        /// tie-breaker, and renumbers MainSort from 1 in that order.
        /// </summary>
        public static DisplayEventList SortDisplayList(List<DisplayEvent> list)
        {
            var retval = new DisplayEventList();
            // OrderBy is stable and EventId breaks the remaining ties. For example, two period 1
            // events at time 30 with equal CreatedAt and ids 8 and 5 come out as 5, then 8.
            var sortedlist = list.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).ThenBy(x => x.EventId);
            int iSort = 0;
            foreach (var line in sortedlist)
            {
                iSort++;
                // MainSort is written onto the existing event objects, so the items in the
                // caller's list are renumbered too.
                line.MainSort = iSort;
                retval.Add(line);
            }
            return retval;
        }

        internal static DisplayEventList Construct(Game game)
        {
            DisplayEventList dl = new DisplayEventList();
            // Adding home before guest matters only for events equal on all four sort keys; those
            // keep home before guest.
            game.HomeTeam.CreateDisplayEvents(dl);
            game.GuestTeam.CreateDisplayEvents(dl);
            return SortDisplayList(dl);
        }

    }
}
