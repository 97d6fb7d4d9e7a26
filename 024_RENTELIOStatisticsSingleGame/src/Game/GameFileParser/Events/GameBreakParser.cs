/*
 * Adds, replaces or removes a game-break event on a game. A delete event only removes the event
 * whose id it names. An edit removes the event named by EditEventId and then adds a new one. The
 * new event is built from this event's attributes and its GameBreak child, and its break type is
 * looked up in the game setup.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class GameBreakParser : EventParserBase
    {
        public GameBreakParser(XElement element) : base(GameFileEvent.GameBreak, element)
        {
            // Period and Time are required only for add and edit events, which lets Run use their
            // .Value without a check.
            if(!DeleteId.HasValue)
            {
                if(!Period.HasValue) throw new ValidationException("Period missing - GameBreak");
                if(!TimeInPeriod.HasValue) throw new ValidationException("Time missing - GameBreak");
            }
        }

        public override void Run(Domain.Game game)
        {
            if(DeleteId.HasValue)
            {
                DeleteGameBreak(game, DeleteId.Value);
                return;
            }
            if(EditId.HasValue)
            {
                DeleteGameBreak(game, EditId.Value);
            }
            var obj = new GameBreakEvent(game, Id, Period.Value, TimeInPeriod.Value, CreatedAt);
            obj.IsaEventId = IsaEventId;
            obj.IsaRevisionId = IsaRevisionId;
            obj.CreatedAt = CreatedAt;

            var elGameBreak = Element.Element("GameBreak");
            obj.GameBreakId = elGameBreak.ReadAInt("GameBreakId");
            obj.ResumeAt = elGameBreak.ReadADateTimeNull("ResumeAt");
            obj.TeamId = elGameBreak.ReadAIntNull("TeamId");
            // Single throws unless exactly one setup break has this id.
            obj.BreakType = game.Setup.GameBreaks.Single(x => x.Id == obj.GameBreakId).Type.Value;
            game.GameBreaks.Add(obj);
        }

        void DeleteGameBreak(Domain.Game game, int eventid)
        {
            game.DeleteGameBreak(eventid);
        }
    }
}
