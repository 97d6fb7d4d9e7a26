/*
 * Passes the whole event element and the game to ReportPublishedInfo.Parse; beyond the base
 * attributes, the constructor checks nothing.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class PublishReportEventParser : EventParserBase
    {

        public PublishReportEventParser(XElement element) : base(ShotFileEvent.PublishReport, element)
        {
            
        }

        public override void Run(Domain.Game game)
        {
            ReportPublishedInfo.Parse(Element, game);   
        }
    }
}
