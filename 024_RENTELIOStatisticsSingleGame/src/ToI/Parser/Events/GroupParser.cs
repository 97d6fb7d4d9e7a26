/*
 * Applies group events to the team the group resolves from the element; a delete id names no team,
 * so deleting is attempted on both home and guest teams.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class GroupParser : ToIEventParserBase
    {
        public GroupParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        protected override void CreateEvent(Domain.Game game)
        {
            Group group = new Group(game, Element);
            group.Team.Groups.Add(group);
        }

        protected override void DeleteEvent(Domain.Game game, int eventid)
        {
            game.HomeTeam.DeleteGroup(eventid);
            game.GuestTeam.DeleteGroup(eventid);
        }
    }
}
