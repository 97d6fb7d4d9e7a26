/*
 * Updates one team's roster from a Players event: TeamId is required, Delete nodes remove players
 * by jersey number, and Edit nodes add newly parsed players.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Parser.Events
{
    internal class PlayersParser : EventParserBase
    {

        public PlayersParser(XElement element) : base(FOLightEvent.Players, element)
        {
            if (TeamId == null)
                throw new ValidationException("TeamId missing - Players Event");
        }

        public override void Run(Domain.Game game)
        {

            var team = game.Helper.GetTeamById(TeamId.Value);

            // Deletes run before edits, so a message that deletes a jersey and also edits it ends
            // with the newly parsed player.
            foreach (var node in Element.Elements("Delete"))
            {
                var jersey = node.ReadAInt("JerseyNumber");
                team.Players.RemoveWhere(x => x.Jerseynumber == jersey);
            }

            foreach (var node in Element.Elements("Edit"))
            {
                var player = new Player(team);
                player.Parse(node);
                team.Players.Add(player);
            }
        }


    }
}
