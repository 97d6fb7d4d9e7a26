/*
 * Hands report publishing to ReportPublishedInfo.Parse; it derives from EventParserBase directly,
 * so edit and delete ids on this element are never acted on.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Events
{
    internal class PublishReportEventParser : EventParserBase
    {
        public PublishReportEventParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        public override void Run(Domain.Game game)
        {
            ReportPublishedInfo.Parse(Element, game);
        }
    }
}
