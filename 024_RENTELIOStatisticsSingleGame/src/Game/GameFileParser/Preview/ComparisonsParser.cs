/*
 * Builds the team comparison rows of a game preview. Each child element of the given element
 * becomes one TeamComparison, in document order, from its Sort, Code, Name, Home and Guest
 * attributes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    public class ComparisonsParser
    {
        public List<TeamComparison> Parse(XElement element)
        {
            // A null element gives an empty list, not null, so callers can iterate the result
            // directly.
            if (element == null) return new List<TeamComparison>();
            // Sort is stored but not applied, so the list keeps document order.
            return element.Elements().Select(x =>
                                                 {
                                                     return new TeamComparison()
                                                                {
                                                                    Sort = x.ReadAInt("Sort"),
                                                                    Code = x.ReadAString("Code"),
                                                                    Guest = x.ReadAString("Guest"),
                                                                    Home = x.ReadAString("Home"),
                                                                    Name = x.ReadAString("Name")
                                                                };
                                                 })
                .ToList();
        }
    }
}
