/*
 * Passes each Official element to a single TeamOfficialParser bound to the team named by TeamId.
 */
using System.Xml.Linq;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class TeamOfficialEventParser : EventParserBase
	{
		public TeamOfficialEventParser(XElement element) : base(GameFileEvent.TeamOfficial, element)
		{
			if (TeamId == null)
				throw new ValidationException("TeamId missing - TeamOfficialEvent");
		}

		public override void Run(Domain.Game game)
		{
			// The constructor has already ensured TeamId is present, so Value is safe to read
			// here.
			TeamOfficialParser parser = new TeamOfficialParser(game.Helper.GetTeamById(TeamId.Value));

			foreach(var officalelement in Element.Elements("Official"))
			{
				parser.Parse(officalelement);
			}
		}
	}
}
