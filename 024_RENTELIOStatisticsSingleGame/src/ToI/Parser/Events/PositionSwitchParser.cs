/*
 * Applies position switch events, adding each new switch to its own team's list; a delete by event
 * id is tried on both teams, since the id alone does not say which team holds it.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class PositionSwitchParser : ToIEventParserBase
    {
        public PositionSwitchParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        protected override void CreateEvent(Domain.Game game)
        {
            PositionSwitch pswitch = new PositionSwitch(game, Element);
            pswitch.Team.PositionSwitches.Add(pswitch);
        }

        protected override void DeleteEvent(Domain.Game game, int eventId)
        {
            game.HomeTeam.DeleteSwitch(eventId);
            game.GuestTeam.DeleteSwitch(eventId);
        }
    }
}
