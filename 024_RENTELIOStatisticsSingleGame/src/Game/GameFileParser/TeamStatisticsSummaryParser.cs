/*
 * Reads the team statistics summary of a game. It finds the TeamStatistics child for the home team
 * and for the guest team and stores each team's games played. It then passes every child element
 * of each block it found to PlayerStatisticsSummaryParser for that team.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Summary;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    public class TeamStatisticsSummaryParser
{
    Domain.Game Game;
    public TeamStatisticsSummaryParser(Domain.Game game)
    {
        Game = game;       
    }

    public void Parse(XElement element)
    {
        if (element == null) return;
        // Matches by comparing the TeamId attribute text with the team Id's string. Single throws
        // on a block without exactly one TeamId attribute, and SingleOrDefault throws on two
        // matching blocks.
        var hometeamstatistics = element.Elements("TeamStatistics").SingleOrDefault(x => x.Attributes("TeamId").Single().Value == Game.HomeTeam.Id.ToString());
        var guestteamstatistics = element.Elements("TeamStatistics").SingleOrDefault(x => x.Attributes("TeamId").Single().Value == Game.GuestTeam.Id.ToString());

        var hometeamgamesplayed = hometeamstatistics.ReadAIntNull("GP");
        var guestteamgamesplayed = guestteamstatistics.ReadAIntNull("GP");

        // A missing GP attribute counts as 0 games.
        Game.HomeTeam.Summary.GamesPlayed = hometeamgamesplayed ?? 0;
        Game.GuestTeam.Summary.GamesPlayed = guestteamgamesplayed ?? 0;

        if (hometeamstatistics != null)
            ParsePlayers(hometeamstatistics, Game.HomeTeam);
        if (guestteamstatistics != null)
            ParsePlayers(guestteamstatistics, Game.GuestTeam);
    }

        void ParsePlayers(XElement players, Domain.Team team)
        {
            var p = new PlayerStatisticsSummaryParser(team);
            foreach (var e in players.Elements())
            {
                p.Parse(e);
            }
        }
    }
}
