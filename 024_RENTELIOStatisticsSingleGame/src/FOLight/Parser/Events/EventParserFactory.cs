/*
 * Chooses the parser for an event element from its Type attribute.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight.Parser.Events
{
    internal class EventParserFactory
    {
        public EventParserBase Create(XElement element)
        {
            // Players, Period, DeletePeriod and FaceOff each get their own parser; any other
            // FOLightEvent value throws ArgumentOutOfRangeException.
            var type = element.ReadAEnum<FOLightEvent>("Type");
            switch (type)
            {
                case FOLightEvent.Players:
                    return new PlayersParser(element);
                case FOLightEvent.Period:
                    return new PeriodParser(element);
                case FOLightEvent.DeletePeriod:
                    return new DeletePeriodParser(element);
                case FOLightEvent.FaceOff:
                    return new FaceOffParser(element);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
