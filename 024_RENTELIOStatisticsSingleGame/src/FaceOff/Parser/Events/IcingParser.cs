/*
 * Handles icing events with the same flow as face-offs. An event either deletes an earlier icing
 * by DeleteId, or creates an IcingFor on the team given by TeamId and an IcingAgainst on its
 * opponent, both in a zone from the game setup. An edit replaces the event named by EditId and
 * inherits its CreatedAt. Unlike face-offs, no jersey number is recorded.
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
    internal class IcingParser : EventParserBase
    {
        public IcingParser(XElement element) : base(FaceOffEvent.Icing, element)
        {
            // Team, period and time are required unless the event is a delete, so Run can use
            // TeamId.Value directly.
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
            // A delete removes the target from both teams' For and Against sets and ends the
            // event.
            if(DeleteId != null)
            {
                deleteEvent(game, DeleteId.Value);
                return;
            }

            var element = Element.Element("Icing");

            if(element == null)
                throw new ValidationException("Icing element missing - Icing");

            var team = game.Helper.GetTeamById(TeamId.Value);

            string zonecode = element.ReadAString("Zone");
            // An unknown zone code is rejected before any set is changed, so a failed edit leaves
            // the old icing intact.
            var zone = game.Setup.Zones.SingleOrDefault(x => x.Code == zonecode);
            if(zone == null)
                throw new ValidationException("Could not handle Zone '{0}' ", zonecode);

            var icingsFor = new IcingFor(team, Element)
                            {
                                    Zone = zone
                            };

            var iceigsAgainst = new IcingAgainst(team.Opponent, Element)
                                {
                                        Zone = zone
                                };

            // Linking the halves both ways lets either side reach its counterpart.
            icingsFor.Opposite = iceigsAgainst;
            iceigsAgainst.Opposite = icingsFor;

            // When editing, the old icing's CreatedAt is kept on both new halves. If the old one
            // is missing, the new halves keep their own timestamps.
            if(EditId != null)
            {
                var d = deleteEvent(game, EditId.Value);
                if(d != null)
                {
                    icingsFor.CreatedAt = d.Value;
                    iceigsAgainst.CreatedAt = d.Value;
                }
            }

            team.IcingsFor.Add(icingsFor);
            team.Opponent.IcingsAgainst.Add(iceigsAgainst);
        }

        private DateTime? deleteEvent(Domain.Game game, int eventtid)
        {
            // Passes the icing sets of both teams, so a removal covers both halves of the pair.
            return DeleteEvent(game.HomeTeam.IcingsFor, game.HomeTeam.IcingsAgainst,
                               game.GuestTeam.IcingsFor, game.GuestTeam.IcingsAgainst, eventtid);
        }
    }
}
