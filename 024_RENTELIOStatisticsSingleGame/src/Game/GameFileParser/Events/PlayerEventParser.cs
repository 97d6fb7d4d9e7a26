/*
 * Adds or updates a team's players from Player elements. All jersey numbers are checked before any
 * player is parsed, so a conflict aborts the event with the team unchanged.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PlayerEventParser : EventParserBase
	{
		public PlayerEventParser(XElement element) : base(GameFileEvent.Player, element)
		{
			if (TeamId == null)
				throw new ValidationException("TeamId missing - PlayerEvent");
		}

		public override void Run(Domain.Game game)
		{
			Team team = game.Helper.GetTeamById(TeamId.Value);
			


			//Check Jersey numbers
			foreach (var playerelement in Element.Elements("Player"))
			{
				int id = playerelement.ReadAInt("Id");
				int jersey = playerelement.ReadAInt("JerseyNumber");

				// Only players with both Line and Position set count as on the roster for the
				// conflict check. The check compares each incoming player with players already on
				// the team, excluding that player's own id.
				Player caseId = team.Players.SingleOrDefault(x => x.Id != id && x.Jerseynumber == jersey && x.Line != null && x.Position != null);
				if (caseId != null)
					throw new ValidationException("Jersey {0} already exists on player {1}, {2} ", jersey, caseId.Lastname, caseId.Firstname);
			}


			// One parser instance is bound to the team and applied to every Player element in
			// order.
			PlayerParser parser = new PlayerParser(team);

			foreach (var playerelement in Element.Elements("Player"))
			{
				parser.Parse(playerelement);
			}
		}
	}
}
