/*
 * Applies a Players event to one team's roster: the constructor requires TeamId, and Run handles
 * all Delete entries first, then all Edit entries.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class PlayersParser : EventParserBase
    {
        public PlayersParser(XElement element) : base(ShotFileEvent.Players, element)
        {
            if (!TeamId.HasValue)
                throw new ValidationException("TeamId missing - Players Event");
        }


        public override void Run(Domain.Game game)
        {
            var team = game.Helper.GetTeamById(TeamId.Value);

            foreach (var delElement in Element.Elements("Delete"))
            {
                var jerseyNumber = delElement.ReadAInt("JerseyNumber");

                // Removes every player with that jersey number; a number not on the roster changes
                // nothing.
                team.Players.RemoveWhere(x => x.Jerseynumber == jerseyNumber);

            }

            // Each Edit adds a new player. Replacing a player therefore relies on a Delete for
            // that jersey number in the same event, because Deletes run first.
            foreach (var editElement in Element.Elements("Edit"))
            {
                var player = new Player(team);
                player.Parse(editElement);

                team.Players.Add(player);
            }
        }
    }
}
