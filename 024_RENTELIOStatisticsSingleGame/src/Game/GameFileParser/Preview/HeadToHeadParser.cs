/*
 * Reads the head-to-head section of a game preview. Win and tie totals come from the element's own
 * Home, Tied and Guest attributes, and each child element becomes one TeamHeadToHead, mapped field
 * by field in ParseTeam.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    class HeadToHeadParser
    {
        public HeadToHead Parse(XElement element)
        {
            var hth = new HeadToHead();
            // Unlike the list parsers of the preview, a missing element gives null rather than an
            // empty object.
            if (element == null) return null;

            hth.HomeWins = element.ReadAInt("Home");
            hth.TiedGames = element.ReadAInt("Tied");
            hth.GuestWins = element.ReadAInt("Guest");

            hth.HeadToHeads = new List<TeamHeadToHead>();
            hth.HeadToHeads.AddRange(element.Elements().Select(ParseTeam));

            return hth;
        }

        /// <summary>
        /// Some attribute names differ from the property names: PeriodResultDisplay feeds
        /// PeriodResult, Result feeds ResultDisplay and Id feeds GameId.
        /// </summary>
        TeamHeadToHead ParseTeam(XElement element)
        {
            return new TeamHeadToHead()
                       {
                           GameId = element.ReadAInt("Id"),
                           GameDate = element.ReadADate("GameDate"),
                           GroupDisplayName = element.ReadAString("GroupDisplayName"),
                           Home = element.ReadAString("Home"),
                           Guest = element.ReadAString("Guest"),
                           PeriodResult = element.ReadAString("PeriodResultDisplay"),
                           ResultDisplay = element.ReadAString("Result"),
                           ResultType = element.ReadAString("ResultType"),
                           Season = element.ReadAString("Season"),
                           Venue = element.ReadAString("Venue")
                       };
        }
    }
}
