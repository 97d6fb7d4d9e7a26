using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventList : List<DisplayEventBase>
    {
        /// <summary>
        /// Private, so outside code gets lists only through SortDisplayList or Construct.
        /// </summary>
        private DisplayEventList()
        {

        }

        internal DisplayEventList(IOrderedEnumerable<DisplayEventBase> other) : base(other)
        {

        }

        internal DisplayEventList(IEnumerable<DisplayEventBase> other) : base(other)
        {

        }

        /// <summary>
        /// Sorts a given <see cref="DisplayEventList"/> and returns the sorted list
        /// </summary>
        /// <param name="list">sortable list</param>
        public static DisplayEventList SortDisplayList(DisplayEventList list)
        {
            return SortDisplayList(list.ToList());
        }


        /// <summary>
        /// Sorts a given list and returns a proper <see cref="DisplayEventList"/>
        /// </summary>
        /// <param name="list">sortable list</param>
        public static DisplayEventList SortDisplayList(List<DisplayEventBase> list)
        {
            var final = new DisplayEventList();

            // Events at the same period, time and creation moment fall back to EventSort, then
            // EventId, so the order is stable for identical timestamps.
            var sorted = from x in list
                         orderby
                            x.PeriodNumber,
                            x.TimeInPeriod,
                            x.CreatedAt,
                            x.EventSort,
                            x.EventId
                         select x;

            // MainSort is numbered from 1 in sorted order; sorting again renumbers every event.
            int count = 0;

            foreach (var s in sorted)
            {
                count++;
                // This overwrites the event's MainSort, so the same objects sorted in another list
                // share the new numbers.
                s.MainSort = count;
                final.Add(s);
            }

            return final;
        }

        /// <summary>
        /// Constructs a new <see cref="DisplayEventList"/> 
        /// from the given Game
        /// </summary>
        internal static DisplayEventList Construct(Domain.Game game)
        {
            var dl = new DisplayEventList();

            // Collection order does not matter because the list is sorted before it is returned.
            game.HomeTeam.CreateDisplayEvents(dl);
            game.GuestTeam.CreateDisplayEvents(dl);
            game.CreateDisplayEvents(dl);

            return SortDisplayList(dl);
        }
    }
}
