/*
 * Builds the home and guest teams of a Game from the Teams XML element and links each to the other
 * as its opponent. Parse picks the one Team child of each type and passes it to createTeam, which
 * reads the team attributes and then hands every Player and Official child to a PlayerParser and a
 * TeamOfficialParser bound to the new team. The game is changed in place.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    internal class TeamParser
    {   
        RENTELIO.Statistics.SingleGame.Game.Domain.Game Game {get; set;}
        public TeamParser(RENTELIO.Statistics.SingleGame.Game.Domain.Game game)
        {
            Game = game;
        }

        public void Parse(XElement teamselement)
        {
            if (teamselement == null)
            {
                throw new ValidationException("Missing Teams node");
            }

            // Single throws when a Team element has no Type attribute, and SingleOrDefault throws
            // when two Team elements share a type. Team elements of any other type are ignored.
            XElement thometeam = teamselement.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            XElement theguestteam = teamselement.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");

            if (thometeam == null || theguestteam == null)
            {
                throw new ValidationException("Missing team(s)");
            }

            // Both teams are created before the opponent links are set, because each link needs
            // the other team's object.
            Game.HomeTeam = createTeam(thometeam, GameEnums.HomeGuest.Home);
            Game.GuestTeam = createTeam(theguestteam, GameEnums.HomeGuest.Guest);

            //Ideally the teams should be passed by reference, but I'm not going to rewrite the whole parser
            Game.HomeTeam.Opponent = Game.GuestTeam;
            Game.GuestTeam.Opponent = Game.HomeTeam;
        }

        Team createTeam(XElement teamnode, GameEnums.HomeGuest type)
        {
            // Id and the side go to the constructor. ClubId and JerseyColor may stay null, while a
            // missing TournamentTeamId becomes 0.
            var t = new Team(Game, teamnode.ReadAInt("Id"), type)
            {
                Name = teamnode.ReadAString("Name"),
                ClubId = teamnode.ReadAIntNull("ClubId"),
                Shortname = teamnode.ReadAString("Shortname"),
                JerseyColor = teamnode.ReadAStringNull("JerseyColor"),
                TournamentTeamId = teamnode.ReadAIntNull("TournamentTeamId") ?? 0
            };

            var playerparser = new PlayerParser(t);
            // Players and Officials must both be present, since calling Elements on a null element
            // throws. One parser per team is reused for every node.
            foreach (XElement playernode in teamnode.Element("Players").Elements("Player"))
            {
                playerparser.Parse(playernode);
            }

            var teamofficialparser = new TeamOfficialParser(t);
            foreach (XElement teamofficialnode in teamnode.Element("Officials").Elements("Official"))
            {
                teamofficialparser.Parse(teamofficialnode);
            }

            return t;
        }

    }
}
