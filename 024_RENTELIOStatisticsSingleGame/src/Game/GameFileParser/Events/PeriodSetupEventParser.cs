/*
 * Replaces the game's period setup with a fresh Periods object filled from the nested Periods
 * element.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PeriodSetupEventParser : EventParserBase
	{
		public PeriodSetupEventParser(XElement element) : base(GameFileEvent.PeriodSetup, element) { }

		public override void Run(Domain.Game game)
		{
			XElement topElement = this.Element.Element("Periods");
			game.Setup.Periods = PeriodExtension.Parse(new Periods(), topElement);			
		}
	}
}
