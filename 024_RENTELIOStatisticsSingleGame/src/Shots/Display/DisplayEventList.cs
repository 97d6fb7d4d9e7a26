/*
 * Builds the ordered list of display events for one game. Construct lets the home team and then
 * the guest team append their events to one empty list, and SortDisplayList then orders them by
 * period, time in period, creation time and event id. While walking that order it numbers every
 * event and writes a running score text for each goal. Goals in a GWS period use their own pair of
 * counters, separate from the regular goal counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public class DisplayEventList : List<DisplayEvent>
    {
        /// <summary>
        /// Private, so outside code gets instances only through Construct, SortDisplayList or the
        /// internal copy constructors.
        /// </summary>
        private DisplayEventList()
            : base()
        {

        }
        internal DisplayEventList(IOrderedEnumerable<DisplayEvent> other)
            : base(other)
        {
        }
        internal DisplayEventList(IEnumerable<DisplayEvent> other)
            : base(other)
        {
        }

        public static DisplayEventList SortDisplayList(DisplayEventList list)
        {
            // ToList makes a new list holding the same event objects, so the MainSort and
            // EventInfo values written during sorting also appear on the events of the passed
            // list.
            return SortDisplayList(list.ToList());
        }

        public static DisplayEventList SortDisplayList(List<DisplayEvent> list)
        {
            DisplayEventList LReturn = new DisplayEventList();

            // Each later key only decides between events whose earlier keys are all equal.
            var sortedEnum = list.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).ThenBy(x => x.EventId);
            string dispText = "{0} - {1}";
            int HomeCount = 0;
            int GuestCount = 0;
            int HomeCountGWS = 0;
            int GuestCountGWS = 0;
            int iSortCounter = 0;

            foreach (var elem in sortedEnum)
            {
                // Incremented before use, so MainSort starts at 1 and runs without gaps in sorted
                // order.
                iSortCounter++;

                //Ermitteln wie der neue Hauptsortierindex (SortCounter) sein muss        
                elem.MainSort = iSortCounter;

                //Calculate GoalData for InformationGrid and Treewiew Header (using for..statement instead of use a seperate function, to avoid the list loken multiple times)
                if (elem.ActionType == Base.Enums.GameEnums.ActionType.G && elem.Period.Type != Base.Enums.GameEnums.PeriodType.GWS)
                {
                    if (elem.TeamIsHome == true)
                    {
                        // The home count is always the left number and the opponent's goals come
                        // from the event itself. Example: the second home goal with OpponentGoals
                        // 1 gives "2 - 1".
                        elem.EventInfo = string.Format(dispText, ++HomeCount, elem.OpponentGoals);
                    }
                    else
                    {
                        elem.EventInfo = string.Format(dispText, elem.OpponentGoals, ++GuestCount);
                    }
                }
                if (elem.ActionType == Base.Enums.GameEnums.ActionType.G && elem.Period.Type == Base.Enums.GameEnums.PeriodType.GWS)
                {
                    if (elem.TeamIsHome == true)
                    {
                        // In a GWS period a counter grows only when IsScoredGWS is set; a missed
                        // attempt shows the current count unchanged, e.g. "0 - 0" for a first home
                        // miss.
                        elem.EventInfo = string.Format(dispText, elem.IsScoredGWS ? ++HomeCountGWS : HomeCountGWS, elem.OpponentGoals);
                    }
                    else
                    {
                        elem.EventInfo = string.Format(dispText, elem.OpponentGoals, elem.IsScoredGWS ? ++GuestCountGWS : GuestCountGWS);
                    }
                }

                LReturn.Add(elem);
            }
            return LReturn;

        }

        internal static DisplayEventList Construct(Domain.Game game)
        {
            DisplayEventList LReturn = new DisplayEventList();
            game.HomeTeam.CreateDisplayEvents(LReturn);
            game.GuestTeam.CreateDisplayEvents(LReturn);
            // The append order of the two teams does not matter, because the sort decides the
            // final order.
            return SortDisplayList(LReturn);
        }
    }
}
