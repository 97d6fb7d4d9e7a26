/*
 * Applies game clock events: a new clock is kept on the game itself rather than on a team, and
 * deletes go through the game by event id.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class ClockParser : ToIEventParserBase
    {
        public ClockParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        protected override void CreateEvent(Domain.Game game)
        {
            GameClock vclock = new GameClock(game, Element);
            game.GameClocks.Add(vclock);
        }

        protected override void DeleteEvent(Domain.Game game, int eventid)
        {
            game.DeleteGameClock(eventid);
        }
    }
}
