/*
 * Clock-position event with the fixed GameTime type and no creation time; it adds nothing to the
 * display list.
 */
using RENTELIO.Statistics.SingleGame.Game.Display;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public class GameTime : EventBase
    {
        public GameTime(Game game, int evid, int period, int timeinperiod) : 
            base(game, evid, period, timeinperiod, GameFileEvent.GameTime, null)
        {
        }

        public override void CreateDisplayEvents(DisplayEventList eventlist)
        {
        }
    }
}
