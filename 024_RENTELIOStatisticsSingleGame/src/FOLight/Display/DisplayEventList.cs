/*
 * Builds the game's display rows from both teams and orders them by period, game time (rows
 * without one first), creation time, EventSort and id. Each row then receives its 1-based position
 * in MainSort.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight.Display
{
    public class DisplayEventList : List<DisplayEventBase>
    {
        DisplayEventList()
        {

        }

        internal DisplayEventList(IOrderedEnumerable<DisplayEventBase> other) : base(other)
        {

        }

        internal DisplayEventList(IEnumerable<DisplayEventBase> other) : base(other)
        {

        }

        public static DisplayEventList SortDisplayList(DisplayEventList list)
        {
            // ToList yields a plain List, which selects the other overload instead of calling this
            // one again.
            return SortDisplayList(list.ToList());
        }

        public static DisplayEventList SortDisplayList(List<DisplayEventBase> list)
        {
            var sortedelist = new DisplayEventList();

            // Game time comes before creation time, so the game clock in a period outranks entry
            // order.
            var orderd = list.OrderBy(x => x.PeriodNumber)
                             .ThenBy(x => x.TimeInPeriod)
                             .ThenBy(x => x.CreatedAt)
                             .ThenBy(x => x.EventSort)
                             .ThenBy(x => x.EventId);

            // Numbering starts at 1 and changes MainSort on the passed rows themselves, e.g. three
            // rows get 1, 2 and 3.
            var counter = 0;
            foreach (var row in orderd)
            {
                counter++;
                row.MainSort = counter;
                sortedelist.Add(row);
            }

            return sortedelist;
        }

        internal static DisplayEventList Construct(Domain.Game game)
        {
            var list = new DisplayEventList();

            // Home rows are added before guest rows, but the sort decides the final order.
            game.HomeTeam.CreateDisplayEvents(list);
            game.GuestTeam.CreateDisplayEvents(list);

            return SortDisplayList(list);
        }

    }
}
