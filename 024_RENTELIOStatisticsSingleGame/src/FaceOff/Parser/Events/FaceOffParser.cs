/*
 * Handles face-off events. An event either deletes an earlier face-off by DeleteId, or records a
 * new one, which replaces the event named by EditId when that is set. A new face-off is stored as
 * a linked pair: a FaceOffFor with the WonByJerseyNo player on the team given by TeamId, and a
 * FaceOffAgainst with the LostByJerseyNo player on that team's opponent. Both halves share a zone
 * looked up by code in the game setup.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class FaceOffParser : EventParserBase
    {
        public FaceOffParser(XElement element) : base(FaceOffEvent.FaceOff, element)
        {
            // A delete only needs DeleteId. Team, period and time are required only when a
            // face-off is created or edited, which lets Run read TeamId.Value without a null
            // check.
            if(!DeleteId.HasValue)
            {
                if(!TeamId.HasValue)
                    throw new ValidationException("TeamId missing - FaceOff");
                if(!Period.HasValue)
                    throw new ValidationException("Period missing - FaceOff");
                if(!TimeInPeriod.HasValue)
                    throw new ValidationException("Time missing - FaceOff");
            }
        }

        public override void Run(Domain.Game game)
        {
            // A delete takes precedence: it removes the target from both teams' sets and no
            // FaceOff child is read.
            if(DeleteId != null)
            {
                deleteEvent(game, DeleteId.Value);
                return;
            }

            var element = Element.Element("FaceOff");

            if(element == null)
                throw new ValidationException("FaceOff element missing - FaceOff");

            var team = game.Helper.GetTeamById(TeamId.Value);

            string zonecode = element.ReadAString("Zone");
            // The zone code must match exactly one zone in setup. An unknown code is rejected
            // before any set is changed.
            var zone = game.Setup.Zones.SingleOrDefault(x => x.Code == zonecode);
            if(zone == null)
                throw new ValidationException("Could not handle Zone '{0}' ", zonecode);

            var faceoffFor = new FaceOffFor(team, Element)
                    {
                            PlayerJersey = element.ReadAIntNull("WonByJerseyNo"),
                            Zone = zone
                    };

            var faceoffAgainst = new FaceOffAgainst(team.Opponent, Element)
                    {
                            PlayerJersey = element.ReadAIntNull("LostByJerseyNo"),
                            Zone = zone
                    };

            // Each half points at the other, so either side can reach its counterpart.
            faceoffFor.Opposite = faceoffAgainst;
            faceoffAgainst.Opposite = faceoffFor;

            // An edit removes the old event and copies its CreatedAt onto both new halves, so the
            // edited face-off keeps its original creation time. If the old event is not found, the
            // new halves keep their own. This runs after the zone check, so a bad zone leaves the
            // old event in place.
            if(EditId != null)
            {
                var d = deleteEvent(game, EditId.Value);
                if(d != null)
                {
                    faceoffFor.CreatedAt = d.Value;
                    faceoffAgainst.CreatedAt = d.Value;
                }
            }

            // The pair is added only after any edited event has been removed, so the old and new
            // entries are never present together.
            team.FaceOffsFor.Add(faceoffFor);
            team.Opponent.FaceOffsAgainst.Add(faceoffAgainst);
        }

        private DateTime? deleteEvent(Domain.Game game, int eventtid)
        {
            return DeleteEvent(game.HomeTeam.FaceOffsFor, game.HomeTeam.FaceOffsAgainst,
                               game.GuestTeam.FaceOffsFor, game.GuestTeam.FaceOffsAgainst, eventtid);
        }
    }
}
