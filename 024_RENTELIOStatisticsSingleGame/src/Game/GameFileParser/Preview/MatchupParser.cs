/*
 * Builds the matchup list of a game preview from the children of one element, taking each
 * matchup's Sort and Description attributes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    public class MatchupParser
    {
        /// <summary>
        /// A null element yields an empty list. Each child element becomes one matchup in document
        /// order.
        /// </summary>
        public List<Matchup> Parse(XElement element)
        {
            if (element == null) return new List<Matchup>();
            // Sort is only copied, not applied. ToList reads every child at this call rather than
            // when the list is later enumerated.
            return element.Elements().Select(x =>
                                                 {
                                                     return new Matchup()
                                                                {
                                                                    Sort = x.ReadAInt("Sort"),
                                                                    Description = x.ReadAString("Description")
                                                                };
                                                 })
                .ToList();
        }
    }
}
