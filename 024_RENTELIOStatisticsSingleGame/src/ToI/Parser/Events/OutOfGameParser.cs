/*
 * Applies out-of-game events: a created event is added to the team it resolves from the XML. A
 * delete by event id is sent to both home and guest teams, because only the id is known there.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class OutOfGameParser : ToIEventParserBase
    {
        public OutOfGameParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        protected override void CreateEvent(Domain.Game game)
        {
            RENTELIO.Statistics.SingleGame.ToI.Domain.Events.OutOfGame vevent = new OutOfGame(game, Element);
            vevent.Team.OutOfGames.Add(vevent);
        }

        protected override void DeleteEvent(Domain.Game game, int eventId)
        {
            game.HomeTeam.DeleteOutOfGame(eventId);
            game.GuestTeam.DeleteOutOfGame(eventId);
        }
    }
}
