/*
 * Picks the parser for one event element from its Type attribute, which is read as a
 * ShotFileEvent. Each parser's constructor runs its own checks here, and the caller then runs the
 * parser on a game.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

#pragma warning disable 618

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class EventParserFactory
    {
        public EventParserBase Create(XElement element)
        {
            var eventType = element.ReadAEnum<ShotFileEvent>("Type");
            switch (eventType)
            {
                case ShotFileEvent.Players:
                    return new PlayersParser(element);
                case ShotFileEvent.Period:
                    return new PeriodParser(element);
                case ShotFileEvent.DeletePeriod:
                    return new DeletePeriodParser(element);
                case ShotFileEvent.Action:
                    return new ActionParser(element);
                case ShotFileEvent.PublishReport:
                    return new PublishReportEventParser(element);

                default:
                    // Any ShotFileEvent value not listed above is rejected with a
                    // ValidationException, so no event passes through unhandled.
                    throw new ValidationException("Could not handle event of type '{0}'", eventType);
            }
        }
    }
}
