/*
 * Passes each Referee element to a single RefereeParser bound to the game.
 */
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{

	internal class RefereeEventParser : EventParserBase
	{
		public RefereeEventParser(XElement element) : base(GameFileEvent.Referee, element) { }

		public override void Run(Domain.Game game)
		{
			// Referees belong to the game rather than to a team, so no TeamId is needed.
			RefereeParser parser = new RefereeParser(game);

			foreach (var officalelement in Element.Elements("Referee"))
			{
				parser.Parse(officalelement);
			}
		}
	}
}
