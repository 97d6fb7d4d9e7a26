/*
 * Fills one player of a team from a Player XML element. It reuses the player already in
 * Team.Players with the same Id or adds a new one, so parsing the same element twice updates
 * rather than duplicates. Optional attributes fall back to false, Handed.None or 0. A nested
 * statistics summary is handed to PlayerStatisticsSummaryParser for the same team, and accumulated
 * penalties are rebuilt per category.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Summary;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    class PlayerParser
    {
        public Team Team { get; private set; }

        public PlayerParser(Team team)
        {
            this.Team = team;
        }

        public void Parse(XElement playerelement)
        {
            var id = playerelement.ReadAInt("Id");
            // SingleOrDefault throws if the team already holds two players with this Id.
            var p = Team.Players.SingleOrDefault(x => x.Id == id);

            if (p == null)
            {
                p = new Player(Team, id);
                Team.Players.Add(p);
            }

            p.Birthdate = playerelement.ReadADate("Birthdate");
            p.Birthnumber = playerelement.ReadAStringNull("Birthnumber");
            p.Jerseynumber = playerelement.ReadAInt("JerseyNumber");

            p.Lastname = playerelement.ReadAString("Lastname");
            p.Firstname = playerelement.ReadAString("Firstname");
            // Trim runs only when the attribute is present; a missing PreferredName stays null.
            p.PreferredName = playerelement.ReadAStringNull("PreferredName")?.Trim();

            p.IsSuspended = playerelement.ReadABoolNull("IsSuspended") ?? false;
            p.DefaultPosition = playerelement.ReadAEnum<Base.Enums.PlayerEnums.Position>("Position");
            p.Handed = playerelement.ReadAEnumNull<Base.Enums.PlayerEnums.Handed>("Handed") ?? Base.Enums.PlayerEnums.Handed.None;

            p.Height = playerelement.ReadAIntNull("Height") ?? 0;
            p.Weight = playerelement.ReadAIntNull("Weight") ?? 0;
            p.YouthClubName = playerelement.ReadAStringNull("YouthClubname");
            p.CurrentClubName = playerelement.ReadAStringNull("CurrentClubname");
            p.ExemptionPlayer = playerelement.ReadABoolNull("ExemptionPlayer") ?? false;


            var pss = playerelement.Elements("PlayerStatisticsSummary").FirstOrDefault();
            if (pss != null)
            {
                var summary = new PlayerStatisticsSummaryParser(Team);
                summary.Parse(pss);
            }



            // Without an AccumulatedPenalties element the method ends here and the player's
            // existing penalties are kept.
            var accpenas = playerelement.Element("AccumulatedPenalties");
            if (accpenas == null) return;

            // Cleared before refilling so the penalties reflect only this element, not earlier
            // parses.
            p.AccumulatedPenalties.Clear();

            foreach (var c in accpenas.Elements("Category"))
            {
                int? categoryid = c.ReadAIntNull("Id");
                int count = c.ReadAInt("Count");
                // A category without an Id is stored under 0.
                p.AccumulatedPenalties.Add(categoryid ?? 0, count);
            }
        }
    }
}
