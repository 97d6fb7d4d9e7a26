/*
 * Passes each PlayerStatisticsSummary element to a single summary parser bound to the team named
 * by TeamId.
 */
using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Summary;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PlayerSummaryEventParser : EventParserBase
	{
		public PlayerSummaryEventParser(XElement element) : base(GameFileEvent.PlayerSummary, element) { }

		public override void Run(Domain.Game game)
		{
			var playerelements = Element.Elements("PlayerStatisticsSummary");

			// One parser is shared by all summary elements, so all of them apply to the same team.
			PlayerStatisticsSummaryParser parser = new PlayerStatisticsSummaryParser(game.Helper.GetTeamById(TeamId.Value));
			foreach (var elements in playerelements)
			{
				parser.Parse(elements);
			}
		}
	}
}
