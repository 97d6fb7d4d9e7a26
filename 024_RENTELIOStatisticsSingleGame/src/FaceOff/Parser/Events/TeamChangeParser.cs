/*
 * Handles team-change events. An event either deletes an earlier change by DeleteId, or records a
 * TeamChangeFor on the team given by TeamId and a TeamChangeAgainst on its opponent, linked to
 * each other. There is no child element or zone. An edit removes the event named by EditId and
 * carries its CreatedAt onto the new pair.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class TeamChangeParser : EventParserBase
    {
        public TeamChangeParser(XElement element) : base(FaceOffEvent.TeamChange, element)
        {
            // Team, period and time are required only for creates and edits. A delete needs just
            // DeleteId.
            if(!DeleteId.HasValue)
            {
                if(!TeamId.HasValue)
                    throw new ValidationException("TeamId missing - TeamChange");
                if(!Period.HasValue)
                    throw new ValidationException("Period missing - TeamChange");
                if(!TimeInPeriod.HasValue)
                    throw new ValidationException("Time missing - TeamChange");
            }
        }

        public override void Run(Domain.Game game)
        {
            if(DeleteId != null)
            {
                deleteEvent(game, DeleteId.Value);
                return;
            }

            // The cast relies on the constructor's check that TeamId is present whenever DeleteId
            // is absent.
            var team = game.Helper.GetTeamById((int)TeamId);

            var teamChangeFor = new TeamChangeFor(team, Element);
            var teamchangeAgainst = new TeamChangeAgainst(team.Opponent, Element);

            teamChangeFor.Opposite = teamchangeAgainst;
            teamchangeAgainst.Opposite = teamChangeFor;

            // The replaced event's CreatedAt is copied onto both halves. If the old event is not
            // found, they keep their own.
            if(EditId != null)
            {
                var d =deleteEvent(game, EditId.Value);
                if(d != null)
                {
                    teamChangeFor.CreatedAt = d.Value;
                    teamchangeAgainst.CreatedAt = d.Value;
                }                        
            }

            // As with the other paired events, the For half goes on the team and the Against half
            // on its opponent. DeletePeriodParser relies on the For sets to detect changes in a
            // period.
            team.TeamChangesFor.Add(teamChangeFor);
            team.Opponent.TeamChangesAgainst.Add(teamchangeAgainst);
        }

        private DateTime? deleteEvent(Domain.Game game, int eventid)
        {
            return DeleteEvent(game.HomeTeam.TeamChangesFor, game.HomeTeam.TeamChangesAgainst,
                               game.GuestTeam.TeamChangesFor, game.GuestTeam.TeamChangesAgainst, eventid);
        }
    }
}
