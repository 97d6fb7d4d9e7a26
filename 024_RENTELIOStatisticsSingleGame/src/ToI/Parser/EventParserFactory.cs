/*
 * Picks the parser for one XML event element from its Type attribute and returns it without
 * running it; the caller then calls Run on a game. Period add and delete, player lists and report
 * publishing each get their own parser. Clock, group, out-of-game, shift and position-switch
 * events get parsers that share one create, edit and delete flow.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Parser.Events;
using RENTELIO.Statistics.SingleGame.ToI.Parser.Periods;
using RENTELIO.Statistics.SingleGame.ToI.Parser.Players;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser
{
    internal class EventParserFactory
    {
        public EventParserBase Create(System.Xml.Linq.XElement element)
        {
            // Type is read here only to choose; the chosen parser's base constructor reads it
            // again with the other common attributes.
            ToIFileEvent vtype = element.ReadAEnum<ToIFileEvent>("Type");
            switch (vtype)
            {
                case ToIFileEvent.Period:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Periods.AddParser(element);
                case ToIFileEvent.DeletePeriod:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Periods.DeleteParser(element);
                case ToIFileEvent.Players:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Players.PlayersParser(element);
                case ToIFileEvent.GameClock:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.ClockParser(element);
                case ToIFileEvent.Group:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.GroupParser(element);
                case ToIFileEvent.OutOfGame:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.OutOfGameParser(element);
                case ToIFileEvent.Shift:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.ShiftParser(element);
                case ToIFileEvent.PositionSwitch:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.PositionSwitchParser(element);
                case ToIFileEvent.PublishReport:
                    return new RENTELIO.Statistics.SingleGame.ToI.Parser.Events.PublishReportEventParser(element);
                default:
                    // Any Type not listed stops parsing with a ValidationException naming the
                    // type.
                    throw new ValidationException("Could not handle event of type '{0}'", vtype);
            }
        }
    }
}
