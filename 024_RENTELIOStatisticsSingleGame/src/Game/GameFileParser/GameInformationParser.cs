/*
 * Builds a domain Game from a game-info XML element. It creates the Game from the Id attribute and
 * lets its Information read the root. It then hands the Setup, Teams, GamePreview, each Referee
 * and the TeamStatisticsSummary children to parsers that all share the same Game. The summary step
 * matches on the home and guest team ids, so it runs last.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview;
using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Setup;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser
{
    class GameInformationParser
    {
        /// <summary>
        /// Holds the Game of the latest Parse call; each call replaces it.
        /// </summary>
        Domain.Game game;
        public Domain.Game Parse(XElement gameinfo)
        {
            game = new Domain.Game(gameinfo.ReadAInt("Id"));
            game.Information.Parse(gameinfo);


            var e = gameinfo.Element("Setup");
            (new SetupParser(game)).Parse(e);

            var tp = new TeamParser(game);
            tp.Parse(gameinfo.Element("Teams"));

            var pr = new GamePreviewParser(game);
            pr.Parse(gameinfo.Element("GamePreview"));


            var referee = new RefereeParser(game);
            foreach (var r in gameinfo.Element("Referees").Elements("Referee"))
            {
                referee.Parse(r);
            }


            var summaryparser = new TeamStatisticsSummaryParser(game);
            summaryparser.Parse(gameinfo.Element("TeamStatisticsSummary"));


            return game;
        }
    }
}
