/*
 * Builds one combined top-scorer list for a game preview from the element's Home and Guest
 * children. Home players come first, then guest players, each in document order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    public class TopScoringPlayerParser
    {
        public List<TopScoringPlayer> Parse(XElement element)
        {
            if (element == null) return new List<TopScoringPlayer>();
            // Both children are used directly. The lists are materialised so that the guest
            // entries can be appended to the home list.
            var home = element.Element("Home").Elements().ToList();
            var guest = element.Element("Guest").Elements().ToList();
            home.AddRange(guest);

            return home.Select(x =>
                                   {
                                       // Several attributes use short names: G feeds Goals, Plus
                                       // feeds PositiveParticipation, Rank feeds TeamRank and
                                       // TeamId feeds PlayerTeamId. Each entry carries its own
                                       // team id and name, so callers can split the list by team
                                       // again.
                                       return new TopScoringPlayer()
                                                  {
                                                      GP = x.ReadAInt("GP"),
                                                      Assists = x.ReadAInt("Assists"),
                                                      Goals = x.ReadAInt("G"),
                                                      PIM = x.ReadAInt("PIM"),
                                                      PlayerId = x.ReadAInt("PlayerId"),
                                                      PlayerName = x.ReadAString("PlayerName"),
                                                      PlayerTeamId = x.ReadAInt("TeamId"),
                                                      PositiveParticipation = x.ReadAInt("Plus"),
                                                      TeamName = x.ReadAString("TeamName"),
                                                      TeamRank = x.ReadAInt("Rank")
                                                  };
                                   })
                .ToList();
        }
    }
}
