/*
 * Reads a timeout event from a game file XML element and applies it to a Game. The constructor
 * checks team, period and time only for non-delete events, so Run can read those values; a delete
 * event removes that event's timeout from both teams.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class TimeoutEventParser : EventParserBase
    {
        public TimeoutEventParser(XElement element)
            : base(GameFileEvent.Timeout, element)
        {
            if (!DeleteId.HasValue)
            {
                if (!TeamId.HasValue) throw new ValidationException("TeamId missing - Timeout");
                if (!Period.HasValue) throw new ValidationException("Period missing - Timeout");
                if (!TimeInPeriod.HasValue) throw new ValidationException("Time missing - Timeout");
            }
        }

        public override void Run(Domain.Game game)
        {
            if (DeleteId.HasValue)
            {
                deleteTimeout(game, DeleteId.Value);
                return;
            }

            var team = game.Helper.GetTeamById(TeamId.Value);
            // Assigning replaces any earlier timeout, so a team holds at most one.
            team.Timeout = new Timeout(team, Id, Period.Value, TimeInPeriod.Value, CreatedAt);
            team.Timeout.IsaEventId = IsaEventId;
            team.Timeout.IsaRevisionId = IsaRevisionId;
            team.Timeout.EditEventId = EditId;
        }

        private void deleteTimeout(Domain.Game game, int eventid)
        {
            // Deletes carry no required TeamId, so both teams are asked to drop the event.
            game.HomeTeam.DeleteTimeout(eventid);
            game.GuestTeam.DeleteTimeout(eventid);
        }
    }
}
