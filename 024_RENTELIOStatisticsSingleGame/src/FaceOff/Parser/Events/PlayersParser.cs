/*
 * Applies a roster change for one team. Each Delete child removes the players with its jersey
 * number, then each Edit child is parsed into a new Player and added to the team.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class PlayersParser : EventParserBase
    {
        public PlayersParser(XElement element) : base(FaceOffEvent.Players, element)
        {
            
            // Every Players event targets a single team, so TeamId is always required here, even
            // though other events skip it for deletes.
            if(!TeamId.HasValue)
                throw new ValidationException("TeamId missing - Players Event");

            
        }

        public override void Run(Domain.Game game)
        {
            var team = game.Helper.GetTeamById(TeamId.Value);

            // All deletes within the event are applied before any edit.
            foreach(var ele in Element.Elements("Delete"))
            {
                int number = ele.ReadAInt("JerseyNumber");
                
                team.Players.RemoveWhere(x => x.Jerseynumber == number);
            }

            foreach(var ele in Element.Elements("Edit"))
            {
                var player = new Player(team);

                player.Parse(ele);
                team.Players.Add(player);
            }
        }
    }
}
