/*
 * Updates the jersey number of one player on the event's team, changing the roster player in place
 * without keeping an event record. The constructor rejects events without TeamId.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using Messages = RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class JerseyNumberEventParser : EventParserBase
    {
        public JerseyNumberEventParser(XElement element)
            : base(GameFileEvent.JerseyNumber, element)
        {
            if (!this.TeamId.HasValue)
            {
                throw new Messages.ValidationException("TeamId missing - JerseyNumberEvent");
            }
        }

        public override void Run(Domain.Game game)
        {
            // The team is resolved before the count check, so an unknown TeamId fails first.
            Domain.Team t = game.Helper.GetTeamById(this.TeamId.Value);
            int cnt = this.Element.Elements(XName.Get("JerseyNumber")).Count();
            // Zero or several JerseyNumber children throw instead of being applied in part.
            if (cnt != 1)
            {
                throw new Messages.ValidationException("Can only handle One JerseyNumber per Event");
            }
            else
            {
                int playerid = this.Element.Element(XName.Get("JerseyNumber")).ReadAInt("PlayerId");
                int jerseynr = this.Element.Element(XName.Get("JerseyNumber")).ReadAInt("JerseyNumber");

                // Single throws if the player is not on this team's roster.
                t.Players.Single(x => x.Id == playerid).Jerseynumber = jerseynr;
            }
        }
    }
}
