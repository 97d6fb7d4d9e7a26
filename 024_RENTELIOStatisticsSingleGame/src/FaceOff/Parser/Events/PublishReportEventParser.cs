/*
 * Hands the whole event element and the game to ReportPublishedInfo.Parse, adding no validation
 * beyond the base attributes.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class PublishReportEventParser : EventParserBase
    {
        public PublishReportEventParser(XElement element) : base(FaceOffEvent.PublishReport, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            ReportPublishedInfo.Parse(Element, game);
        }
    }
}
