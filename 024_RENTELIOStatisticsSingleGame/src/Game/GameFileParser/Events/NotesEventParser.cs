/*
 * Replaces the game notes with the text of the event's Notes element.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using Messages = RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class NotesEventParser : EventParserBase
    {
        public NotesEventParser(XElement element)
            : base(GameFileEvent.Notes, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            XElement e = this.Element.Element(XName.Get("Notes"));
            if (e == null)
            {
                throw new Messages.ValidationException("Notes Element missing - Notes");
            }
            // An empty Notes element sets the notes to null; a first child that is not a CDATA
            // section makes the cast throw, and nodes after the first are ignored.
            string s = e.FirstNode != null ? ((XCData)e.FirstNode).Value : null;
            game.Notes = s;
        }
    }
}
