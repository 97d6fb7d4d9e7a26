/*
 * Fills a team from XML: Id, Name, Shortname, an optional ClubId, and one parsed player per Player
 * element under Players.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public static class TeamExtensions
    {
        public static Team Parse(this Team t, XElement node)
        {
            t.Id = node.ReadAInt("Id");
            t.Name = node.ReadAString("Name");
            t.Shortname = node.ReadAString("Shortname");
            t.ClubId = node.ReadAIntNull("ClubId");

            // A missing Players element makes Element return null, so the Elements call throws
            // NullReferenceException.
            node.Element("Players").Elements("Player").Select(x => new Player(t).Parse(x)).ToList().ForEach(x => t.Players.Add(x));

            return t;
        }
    }
}
