/*
 * Applies shift events: a new shift joins its own team's shift list, and deletes by event id go to
 * both home and guest teams because the id names no team.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class ShiftParser : ToIEventParserBase
    {
        public ShiftParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        protected override void CreateEvent(Domain.Game game)
        {
            Shift vshift = new Shift(game, Element);
            vshift.Team.Shifts.Add(vshift);
        }

        protected override void DeleteEvent(Domain.Game game, int eventId)
        {
            game.HomeTeam.DeleteShift(eventId);
            game.GuestTeam.DeleteShift(eventId);
        }
    }
}
