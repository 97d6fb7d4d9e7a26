/*
 * Records zone changes, which belong to the game as a whole rather than to a team. Each one is a
 * single ZoneChange in the game's ZoneChanges set instead of a For/Against pair. An event either
 * deletes an earlier zone change by DeleteId, or adds a new one with a zone looked up by code in
 * the setup. An edit replaces the event named by EditId and keeps its CreatedAt.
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
    internal class ZoneChangeParser : EventParserBase
    {
        public ZoneChangeParser(XElement element) : base(FaceOffEvent.FaceOff, element)
        {
            // No TeamId is required because a zone change is not tied to a team. Only period and
            // time are checked, and only when the event is not a delete.
            if(!DeleteId.HasValue)
            {
                if(!Period.HasValue)
                    throw new ValidationException("Period missing - FaceOff");
                if(!TimeInPeriod.HasValue)
                    throw new ValidationException("Time missing - FaceOff");
            }
        }

        public override void Run(Domain.Game game)
        {
            if(DeleteId != null)
            {
                deleteEvent(game, DeleteId.Value);
                return;
            }

            var element = Element.Element("ZoneChange");

            if(element == null)
                throw new ValidationException("ZoneChange element missing - ZoneChange");
            
            var zonChange = new ZoneChange(game, Element);

            string zonecode = element.ReadAString("Zone");
            // The zone is assigned and then checked. An unknown code throws before the game's set
            // is changed.
            zonChange.Zone = game.Setup.Zones.SingleOrDefault(x => x.Code == zonecode);
            if(zonChange.Zone == null)
                throw new ValidationException("Could not handle Zone '{0}' ", zonecode);

            // The old zone change is removed only after the zone is validated, and its CreatedAt
            // carries over to the new entry when found.
            if(EditId != null)
            {
                var d = deleteEvent(game, EditId.Value);
                if(d != null)
                    zonChange.CreatedAt = d.Value;
            }

            game.ZoneChanges.Add(zonChange);
        }

        private DateTime? deleteEvent(Domain.Game game, int eventid)
        {
            // Uses the single-set helper because zone changes are stored once per game.
            return DeleteEvent(game.ZoneChanges, eventid);
        }
    }
}
