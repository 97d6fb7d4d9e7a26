/*
 * Applies a zone entry message to a game by deleting, adding or replacing an entry. A new entry is
 * stored as a linked pair: a For event on the acting team and an Against event on its opponent,
 * each pointing to the other through Opposite. The constructor checks required fields only for
 * messages that are not deletes. Run resolves the configured entry type and zone before it stores
 * anything.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    class ZoneEntryParse : EventParserBase
    {
        #region Constructor

        public ZoneEntryParse(XElement element) : base(FaceOffEvent.ZoneEntry, element)
        {
            // Delete messages need only DeleteId; all other messages must carry team, period and
            // time.
            if (DeleteId == null)
            {
                if (TeamId == null) throw new ValidationException("TeamId missing - TeamChange");
                if (Period == null) throw new ValidationException("Period missing - TeamChange");
                if (TimeInPeriod == null) throw new ValidationException("Time missing - TeamChange");
            }
        }

        #endregion Constructor


        public override void Run(Domain.Game game)
        {
            // Deletion returns before the ZoneEntry element is read, so delete messages need no
            // payload.
            if (DeleteId != null)
            {
                // Direkt an der Home/Guest Team löschen...
                deleteEvent(game, DeleteId.Value);
                return;
            }

            var zoneEntryElement = Element.Element("ZoneEntry");
            if (zoneEntryElement == null) throw new ValidationException("ZoneEntry element missing - ZoneEntry");

            // Entscheiden für welches Team wir das Event schreiben müssen...
            var forTeam = game.Helper.GetTeamById(TeamId.Value);

            // Zonentype ermitteln...
            var typevalue = zoneEntryElement.ReadAInt("Type");
            // The Type id must match exactly one configured ZoneEntryType. With no zone entry
            // types in the setup, every entry fails here.
            var type = game.Setup.ZoneEntryTypes.SingleOrDefault(x => x.Id == typevalue);
            if (type == null)
                throw new ValidationException(
                    $"Could not handle ZoneEntryType '{typevalue}'");

            // Zone ermitteln
            var zonecode = zoneEntryElement.ReadAString("Zone");
            // Zones are matched by Code, and an unknown code fails validation.
            var zone = game.Setup.Zones.SingleOrDefault(x => x.Code == zonecode);
            if (zone == null)
                throw new ValidationException("Could not handle Zone '{0}' ",zonecode);

            // An absent IsByCancel counts as false. When true, Team keeps the entry out of the
            // display list but not out of statistics.
            var isbycancel = zoneEntryElement.ReadABoolNull("IsByCancel") ?? false;
            
            // Forteam...
            var efor = new ZoneEntryFor(forTeam, Element)
            {
                Type = type,
                Zone = zone,
                IsByCancel = isbycancel
            };

            var eagain = new ZoneEntryAgainst(forTeam.Opponent, Element)
            {
                Type = type,
                Zone = zone,
                IsByCancel = isbycancel
            };

            efor.Opposite = eagain;
            eagain.Opposite = efor;

            // An edit removes the old event first. The DateTime returned by the removal, when not
            // null, becomes CreatedAt of both new halves.
            if (EditId != null)
            {
                // Evt. wurzelt ein veraltetes Event. Während des Löschens datum kopieren
                var lastcreatedat = deleteEvent(game, EditId.Value);
                if (lastcreatedat != null)
                {
                    efor.CreatedAt = lastcreatedat.Value;
                    eagain.CreatedAt = lastcreatedat.Value;
                }
            }
            
            // The pair is added only after every validation check and any edit removal, so a
            // message that fails validation leaves the team sets unchanged.
            forTeam.ZoneEntriesFor.Add(efor);
            forTeam.Opponent.ZoneEntriesAgainst.Add(eagain);
                

        }

        /// <summary>
        /// Hands both teams' For and Against zone entry sets, together with the id, to the base
        /// DeleteEvent and returns its DateTime result.
        /// </summary>
        private DateTime? deleteEvent(Domain.Game game, int eventid)
        {
            return DeleteEvent(game.HomeTeam.ZoneEntriesFor,
                               game.HomeTeam.ZoneEntriesAgainst,
                               game.GuestTeam.ZoneEntriesFor,
                               game.GuestTeam.ZoneEntriesAgainst,
                               eventid);

        }


    }
}
