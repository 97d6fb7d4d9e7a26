/*
 * Keeps the game's single GameTime marker. An add or edit event replaces game.GameTime with one
 * built from this event's period and time. A delete event clears it. The constructor requires
 * Period and time for non-delete events, so Run can use .Value.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using Messages = RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class GameTimeEventParser : EventParserBase
    {
        public GameTimeEventParser(XElement element)
            : base(GameFileEvent.GameTime, element)
        {
            if (!this.DeleteId.HasValue)
            {
                if (!this.Period.HasValue)
                {
                    throw new Messages.ValidationException("Period missing - GameTime");
                }

                if (!this.TimeInPeriod.HasValue)
                {
                    throw new Messages.ValidationException("Time missing - GameTime");
                }
            }
        }

        public override void Run(Domain.Game game)
        {
            if (!this.DeleteId.HasValue)
            {
                game.GameTime = new Domain.Events.GameTime(game, this.Id, Period.Value, TimeInPeriod.Value);
            }
            else
            {
                // DeleteId is not compared with the current GameTime's id; any delete clears it.
                game.GameTime = null;
            }
        }
    }
}
