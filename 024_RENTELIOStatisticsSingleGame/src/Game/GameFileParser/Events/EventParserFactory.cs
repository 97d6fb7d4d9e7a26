/*
 * Turns one event element from a game file into the parser that handles it. The Type attribute is
 * read as a GameFileEvent value, and a switch maps it to a parser class that receives the whole
 * element. That parser's constructor reads the shared attributes, and the caller then applies the
 * event to a game through Run. Each listed value returns its own parser class. Any value not
 * listed ends in a ValidationException that names the type.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class EventParserFactory
    {
        /// <summary>
        /// Each call creates a new parser and the factory keeps no state, so one factory can serve
        /// any number of elements.
        /// </summary>
        public EventParserBase Create(XElement element)
        {
            var type = element.ReadAEnum<GameFileEvent>("Type");

            switch(type)
            {
                case GameFileEvent.Player:
                    return new PlayerEventParser(element);
                case GameFileEvent.Referee:
                    return new RefereeEventParser(element);
                case GameFileEvent.TeamOfficial:
                    return new TeamOfficialEventParser(element);
                case GameFileEvent.JerseyNumber:
                    return new JerseyNumberEventParser(element);
                case GameFileEvent.Suspended:
                    return new SuspendedChangedEventParser(element);
                case GameFileEvent.PlayerTag:
                    return new PlayerTagEventParser(element);
                case GameFileEvent.TeamRoster:
                    return new TeamRosterEventParser(element);
                case GameFileEvent.GameStatus:
                    return new GameStatusEventParser(element);
                case GameFileEvent.Period:
                    return new PeriodEventParser(element);
                // DeletePeriod and Period are separate event types here, each with its own parser
                // class.
                case GameFileEvent.DeletePeriod:
                    return new DeletePeriodEventParser(element);
                case GameFileEvent.GameReferees:
                    return new GameRefereesEventParser(element);
                case GameFileEvent.GameOfficials:
                    return new GameOfficialsEventParser(element);
                case GameFileEvent.GameBreak:
                    // GameBreakParser's constructor rejects the element at this point, unless it
                    // is a delete event, when Period or Time is missing.
                    return new GameBreakParser(element);
                case GameFileEvent.Goal:
                    return new GoalEventParser(element);
                case GameFileEvent.Penalty:
                    return new PenaltyEventParser(element);
                case GameFileEvent.PenaltyShot:
                    return new PenaltyShotEventParser(element);
                case GameFileEvent.GKSubst:
                    return new GKSubstEventParser(element);
                case GameFileEvent.Timeout:
                    return new TimeoutEventParser(element);
                case GameFileEvent.GameTime:
                    return new GameTimeEventParser(element);
                case GameFileEvent.GWS:
                    return new GWSEventParser(element);
                case GameFileEvent.GKStat:
                    return new GKStatEventParser(element);
                case GameFileEvent.Notes:
                    return new NotesEventParser(element);
                    case GameFileEvent.BestPlayer:
                    return new BestPlayerEventParser(element);
                case GameFileEvent.PlayerStat:
                    return new PlayerStatEventParser(element);
                case GameFileEvent.GameInfo:
                    return new GameInfoEventParser(element);
                case GameFileEvent.PublishReport:
                    return new PublishReportEventParser(element);
                case GameFileEvent.PlayerSummary:
                    return new PlayerSummaryEventParser(element);
                case GameFileEvent.PeriodSetup:
                    return new PeriodSetupEventParser(element);
                // Every GameFileEvent value without a case ends here. A new event type needs both
                // a parser class and a case in this switch, or its events are rejected.
                default:
                    throw new ValidationException("Could not handle event of type '{0}'", type);
            }
        }
    }
}
