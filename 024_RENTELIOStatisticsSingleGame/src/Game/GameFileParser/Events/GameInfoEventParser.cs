/*
 * Copies the nullable Spectators value of a required GameInfo child onto the game, overwriting any
 * earlier count, even with null.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class GameInfoEventParser : EventParserBase
    {
        public GameInfoEventParser(XElement element) : base(GameFileEvent.GameInfo, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            var element = Element.Element("GameInfo");
            // Without the child element the event is rejected rather than ignored.
            if(element == null) throw new ValidationException("GameInfo Element missing - GameInfo");

            game.Spectators = element.ReadAIntNull("Spectators");
        }
    }
}
