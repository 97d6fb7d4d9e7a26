/*
 * Reads an event element's Type attribute and builds the matching parser. Because the parser
 * constructors check their input, a malformed element fails here, before any Run touches the game.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    internal class EventParserFactory
    {
        public EventParserBase Create(XElement element)
        {
            ShotLightFileEvent enumValue = element.ReadAEnum<ShotLightFileEvent>("Type");
            switch (enumValue)
            {
                case ShotLightFileEvent.Players:
                    return (EventParserBase) new PlayersParser(element);
                case ShotLightFileEvent.Period:
                    return (EventParserBase) new PeriodParser(element);
                case ShotLightFileEvent.DeletePeriod:
                    return (EventParserBase) new DeletePeriodParser(element);
                case ShotLightFileEvent.Action:
                    return (EventParserBase) new ActionParser(element);
                default:
                    // Any Type value without a case here is rejected, including enum values that
                    // parse but have no parser.
                    throw new ValidationException("Could not handle event of type '{0}'", (object) enumValue);
            }
        }
    }
}
