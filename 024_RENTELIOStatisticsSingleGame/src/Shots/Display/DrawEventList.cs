/*
 * Collects the draw events of both teams into one unsorted list, home team first, and passes
 * mirrortext on so each event can flip its text side.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Domain;


namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public class DrawEventList : List<DrawEvent>
    {
        /// <summary>
        /// Private, so instances come only from Construct or the internal copy constructors.
        /// </summary>
        private DrawEventList()
            : base()
        {

        }
        internal DrawEventList(IOrderedEnumerable<DrawEvent> other)
            : base(other)
        {
        }
        internal DrawEventList(IEnumerable<DrawEvent> other)
            : base(other)
        {
        }


        internal static DrawEventList Construct(Domain.Game game, bool mirrortext)
        {
            DrawEventList LReturn = new DrawEventList();
            game.HomeTeam.CreateDrawEvents(LReturn, mirrortext);
            game.GuestTeam.CreateDrawEvents(LReturn, mirrortext);
            // Unlike DisplayEventList, nothing here sorts the list, so callers see the order the
            // two team calls left behind.
            return LReturn;
        }

    }
}
