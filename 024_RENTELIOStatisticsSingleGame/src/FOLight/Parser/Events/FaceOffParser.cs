/*
 * Applies a face-off event to a game. A delete removes the event from both teams. Otherwise the
 * period is created if it is new, and the face-off becomes a linked pair: a won entry for TeamId
 * and a lost entry for its opponent. An edit removes the old pair first and keeps its creation
 * time.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Parser.Events
{
    internal class FaceOffParser : EventParserBase
    {
        public FaceOffParser(XElement element) : base(FOLightEvent.FaceOff, element)
        {
            // TeamId and Period are required unless the event is a delete, so Run can read their
            // Value without null checks.
            if (DeleteId == null)
            {
                if (TeamId == null)
                    throw new ValidationException("TeamId missing - FaceOff");
                if (Period == null)
                    throw new ValidationException("Period missing - FaceOff");
            }
        }

        public override void Run(Domain.Game game)
        {
            if (DeleteId != null)
            {
                deleteEvent(game, DeleteId.Value);
                return;
            }

            // Adds a period the first time its number appears; two periods with the same number
            // would make SingleOrDefault throw.
            if (game.Periods.SingleOrDefault(x => x.Number == Period.Value) == null)
                game.Periods.Add(new Domain.Period(game, Period.Value));
		
            var ev = Element.Element("FaceOff");
            if (ev == null)
				throw new ValidationException("FaceOff element missing - FaceOff");

			var team = game.Helper.GetTeamById(TeamId.Value);
            var zonecode = ev.ReadAString("Zone");
            // SingleOrDefault throws if two zones share a code; an unknown code throws
            // ValidationException.
            var zone = game.Setup.Zones.SingleOrDefault(x => x.Code == zonecode);
            if (zone == null)
                throw new ValidationException("Could not handle Zone '{0}' ", zonecode);

            var @for = new FaceOffFor(team, Element);
            @for.PlayerJersey = ev.ReadAIntNull("WonByJerseyNo");
            // The zone is looked up again by its Enum, and Single throws if another zone shares
            // that Enum value.
            @for.Zone = game.Setup.Zones.Single(x => x.Enum == zone.Enum);

            var against = new FaceOffAgainst(team.Opponent, Element);
            against.PlayerJersey = ev.ReadAIntNull("LostByJerseyNo");
            against.Zone = game.Setup.Zones.Single(x => x.Enum == zone.Enum);

            @for.Opposite = against;
            against.Opposite = @for;

            // The old pair is removed before the new one is added, so only earlier entries are
            // removed. Its CreatedAt is copied when found; otherwise the new pair keeps its own.
            if (EditId != null)
            {
                var dt = deleteEvent(game, EditId.Value);
                if (dt != null)
                {
                    @for.CreatedAt = dt.Value;
                    against.CreatedAt = dt.Value;
                }
            }

            team.FaceOffsFor.Add(@for);
            team.Opponent.FaceOffsAgainst.Add(against);

        }

        private DateTime? deleteEvent(Domain.Game game, int eventid)
        {
            return DeleteEvent(game.HomeTeam.FaceOffsFor, game.HomeTeam.FaceOffsAgainst, game.GuestTeam.FaceOffsFor, game.GuestTeam.FaceOffsAgainst, eventid);
        }
    }
}
