/*
 * Turns an event element into its parser by reading the Type attribute and constructing the
 * matching subclass. Because each parser's constructor runs here, missing-attribute errors surface
 * at creation, before Run is called. A type with no case raises a ValidationException that names
 * the type.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class EventParserFactory
    {
        public EventParserBase Create(XElement element)
        {
            // The switch is the full list of event kinds handled. A new FaceOffEvent value needs
            // its own case here, or it falls to the default and is rejected.
            var type = element.ReadAEnum<FaceOffEvent>("Type");

            switch(type)
            {
                case FaceOffEvent.Players:
                    return new PlayersParser(element);

                case FaceOffEvent.Period:
                    return new PeriodParser(element);

                case FaceOffEvent.DeletePeriod:
                    return new DeletePeriodParser(element);
                
                case FaceOffEvent.PublishReport:
                    return new PublishReportEventParser(element);

                case FaceOffEvent.FaceOff:
                    return new FaceOffParser(element);

                case FaceOffEvent.Icing:
                    return new IcingParser(element);

                case FaceOffEvent.TeamChange:
                    return new TeamChangeParser(element);
                
                case FaceOffEvent.ZoneChange:
                    return new ZoneChangeParser(element);

                case FaceOffEvent.ZoneEntry:
                    return new ZoneEntryParse(element);

                default:
                    throw new ValidationException("Could not handle event of type '{0}'", type);
            }
        }
    }
}
