/*
 * Sets or clears the TagId of players on one team from the Player elements under PlayerTag.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using System.Xml.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PlayerTagEventParser : EventParserBase
	{
		public PlayerTagEventParser(XElement element) : base(GameFileEvent.PlayerTag, element)
		{
			if (TeamId == null)
				throw new ValidationException("TeamId missing - PlayerTagEvent");
		}

		public override void Run(Domain.Game game)
		{
			Team team = game.Helper.GetTeamById(TeamId.Value);
			
			var taglemelements = this.Element.Element("PlayerTag").Elements("Player");

			foreach (var tagelement in taglemelements)
			{
				int id = tagelement.ReadAInt("Id");
				// Every listed id must be a player on this team; Single throws otherwise.
				var player = team.Players.Single(x => x.Id == id);
				// A null result clears any tag set before.
				player.TagId = tagelement.ReadAStringNull("TagId");
			}
		}
	}
}
