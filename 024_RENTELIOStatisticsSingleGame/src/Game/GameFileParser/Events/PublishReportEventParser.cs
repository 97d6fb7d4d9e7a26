/*
 * Hands the whole event element to ReportPublishedInfo.Parse, which records report publication on
 * the game.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PublishReportEventParser : EventParserBase
	{
		public PublishReportEventParser(XElement element) : base(GameFileEvent.PublishReport, element) { }

		public override void Run(Domain.Game game)
		{
			ReportPublishedInfo.Parse(this.Element, game);
		}
	}
}
