/*
 * Fills one team official from an XML element. It reuses the official in Team.Officials with the
 * same Id or adds a new one, then overwrites the personal data and the official type.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    class TeamOfficialParser
    {
        public Team Team { get; private set; }

        public TeamOfficialParser(Team team)
        {
            this.Team = team;
        }

        public void Parse(XElement oe)
        {
            int id = oe.ReadAInt("Id");
            // SingleOrDefault throws if two officials already share this Id.
            var o = Team.Officials.SingleOrDefault(x => x.Id == id);
            if (o == null)
            {
                o = new TeamOfficial(Team, id);
                Team.Officials.Add(o);
            }

            o.PersonId = oe.ReadAIntNull("PersonId");
            o.Birthdate = oe.ReadADate("Birthdate");
            o.Birthnumber = oe.ReadAStringNull("Birthnumber");

            o.Lastname = oe.ReadAString("Lastname");
            o.Firstname = oe.ReadAString("Firstname");
            o.Nationality = oe.ReadAString("Nationality");
            // The TypeId integer is cast straight to the enum, so values with no named member pass
            // through unchanged.
            o.DefaultType = (Base.Enums.TeamEnums.OfficialType)oe.ReadAInt("TypeId");
        }
    }
}
