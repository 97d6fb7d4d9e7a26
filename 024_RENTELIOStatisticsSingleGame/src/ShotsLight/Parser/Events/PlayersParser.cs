/*
 * Checks only that a Players event names a team. Its Run leaves the game unchanged.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    internal class PlayersParser : EventParserBase
    {
        public PlayersParser(XElement element)
          : base(ShotLightFileEvent.Players, element)
        {
            if (!this.TeamId.HasValue)
                throw new ValidationException("TeamId missing - Players Event");
        }

        public override void Run(Domain.Game game)
        {
        }
    }
}
