/*
 * Merges one referee element of a game file into the game's referee list, matching by Id so a
 * repeated element updates the existing referee instead of adding another, then overwrites its
 * fields from the element's attributes.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    class RefereeParser
    {
        public Domain.Game Game { get; private set; }

        public RefereeParser(Domain.Game game)
        {
            Game = game;
        }

        public void Parse(XElement oe)
        {
            var id = oe.ReadAInt("Id");
            // SingleOrDefault throws if the list already holds two referees with this Id.
            var referee = Game.Referees.SingleOrDefault(x => x.Id == id);
            if (referee == null)
            {
                referee = new Referee(id);
                Game.Referees.Add(referee);
            }

            referee.Lastname = oe.ReadAString("Lastname");
            referee.Firstname = oe.ReadAString("Firstname");
            referee.City = oe.ReadAString("City");
            referee.Nationality = oe.ReadAString("Nationality");
            // TypeId and Sort may be absent, leaving these null; TypeId's integer is cast straight
            // to the enum.
            referee.TypeInGame = (RefereeEnums.Type?)oe.ReadAIntNull("TypeId");
            referee.SortInGame = oe.ReadAIntNull("Sort");
        }
    }
}
