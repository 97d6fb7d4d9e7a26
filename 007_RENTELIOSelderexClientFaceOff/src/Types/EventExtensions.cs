/*
 * Converts face-off events between three shapes: the statistics library's domain events, this
 * client's EventBase objects, and display rows or XML elements. Copy clones a client event by
 * dispatching on EventType to a per-type copier and then copying the shared base fields. Translate
 * maps domain events the same way, per type first and then shared time, period and id. A second
 * Translate flattens display events into EventDisplay rows with an error hint, and ToXml writes an
 * element whose attributes SetData picks per event type.
 */
using System.Text;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public static class EventExtensions
    {
        /// <summary>
        /// Per-type copiers set only type-specific fields, so the base fields are copied afterwards
        /// onto whatever instance the switch produced; Team is set here even for a zone change,
        /// whose own copier leaves it out.
        /// </summary>
        public static EventBase Copy(this EventBase ev)
        {
            EventBase base1;
            switch (ev.EventType)
            {
                case GameEnums.EventTypeFO.FaceOff: base1 = (ev as FaceOffEvent).Copy(); break;
                case GameEnums.EventTypeFO.Icing: base1 = (ev as IcingEvent).Copy(); break;
                case GameEnums.EventTypeFO.TeamChange: base1 = (ev as PossTeamChanged).Copy(); break;
                case GameEnums.EventTypeFO.ZoneChange: base1 = (ev as PossZoneChanged).Copy(); break;
                case GameEnums.EventTypeFO.ZoneEntry: base1 = (ev as ZoneEntryEvent).Copy(); break;
                default: base1 = (ev as FaceOffEvent).Copy(); break;
            }
            base1.CreatedAt = ev.CreatedAt;
            base1.GameTime = ev.GameTime;
            base1.Id = ev.Id;
            base1.Period = ev.Period;
            base1.Team = ev.Team;
            return base1;
        }

        /// <summary>
        /// The copy is a new event but shares the ZoneType object by reference, so changing its
        /// Enum through the copy also changes and notifies the original; ZoneExtensions.Construct
        /// gives a separate zone.
        /// </summary>
        public static FaceOffEvent Copy(this FaceOffEvent ev)
        {
            return new FaceOffEvent()
            {
                GuestPlayer = ev.GuestPlayer,
                HomePlayer = ev.HomePlayer,
                SpecificZone = ev.SpecificZone,
                Team = ev.Team,
                Zone = ev.Zone,
            };
        }
        public static IcingEvent Copy(this IcingEvent ev)
        {
            return new IcingEvent()
            {
                Team = ev.Team,
                Zone = ev.Zone
            };
        }
        public static PossTeamChanged Copy(this PossTeamChanged ev)
        {
            return new PossTeamChanged()
            {
                Team = ev.Team,
                TeamType = ev.TeamType
            };
        }
        public static PossZoneChanged Copy(this PossZoneChanged ev)
        {
            return new PossZoneChanged()
            {
                Zone = ev.Zone
            };
        }
        public static ZoneEntryEvent Copy(this ZoneEntryEvent ev)
        {
            return new ZoneEntryEvent()
            {
                Zone = ev.Zone,
                Type = ev.Type,
                IsByCancel = ev.IsByCancel,
            };
        }

        /// <summary>
        /// Returns null for null input. Absent jersey numbers stay null, which is what HasPlayers
        /// tests. ErrorInfo takes EntryType when non-null and only otherwise builds text; that line
        /// must stay after Type, WonBy and LostBy are set, because HasPlayers reads them.
        /// </summary>
        public static EventDisplay Translate(this DisplayEventBase x)
        {
            if (x == null) { return null; }
            var ev = new EventDisplay();
            ev.Id = x.EventId;
            ev.Sort = x.MainSort;
            ev.CreatedAt = x.CreatedAtDisplay;
            ev.IsSteppedThrough = x.IsSteppedThrough;
            ev.Type = x.Type;
            ev.GameTime = x.GameTimeDisplay;
            ev.Period = x.PeriodNumber;
            ev.Team = x.Team?.Translate();
            ev.LostBy = x.LostByJersey.HasValue ? x.LostByJersey.Value.ToString() : null;
            ev.WonBy = x.WonByJersey.HasValue ? x.WonByJersey.Value.ToString() : null;
            ev.Zone = x.Zone;
            ev.ErrorInfo = x.EntryType ?? CreateErrorInfoText(ev.IsSteppedThrough, ev.HasPlayers);
            return ev;
        }

        /// <summary>
        /// Example: stepped through with players missing gives "Eventtime changed, Players are
        /// missing."; stepped through with players gives "Eventtime changed"; neither gives an
        /// empty string, not null.
        /// </summary>
        private static string CreateErrorInfoText(bool IsSteppedThrough, bool HasPlayers)
        {
            StringBuilder sb = new StringBuilder();
            if (IsSteppedThrough) { sb.Append("Eventtime changed"); }
            if (IsSteppedThrough && (!HasPlayers)) { sb.Append(", "); }
            if (!HasPlayers) { sb.Append("Players are missing."); }
            return sb.ToString();
        }

        /// <summary>
        /// The type-specific translator supplies Team and the type's own fields, and the shared
        /// lines below then set time, id, period and stepped-through state from the domain event.
        /// The period is translated with its planned length, e.g. a regular-period event gets the
        /// setup's regular length and a shootout event gets 0.
        /// </summary>
        public static EventBase Translate(this RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.EventBase e)
        {
            EventBase ev = null;

            if (e is RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.FaceOff) { ev = (e as RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.FaceOffFor).Translate(); }
            else if (e is RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.Icing) { ev = (e as RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.IcingFor).Translate(); }
            else if (e is RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.TeamChange) { ev = (e as RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.TeamChangeFor).Translate(); }
            else if (e is RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.ZoneChange) { ev = (e as RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.ZoneChange).Translate(); }
            else if (e is RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.ZoneEntry) { ev = (e as RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.ZoneEntryFor).Translate(); }            
            
            ev.CreatedAt = e.CreatedAt;
            ev.GameTime = e.TimeInPeriod;
            ev.Id = e.EventId;
            ev.Period = e.Period.Translate(periodLength(e));
            ev.IsSteppedThrough = e.IsSteppedThrough;
            return ev;
        }

        /// <summary>
        /// The planned length of the event's period from the game setup: regular and overtime
        /// periods have their own length, a shootout has none.
        /// </summary>
        private static int periodLength(RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events.EventBase e)
        {
            switch (e.Period.Type)
            {
                case GameEnums.PeriodType.Regular: return e.Game.Setup.Periods.Regular.Length;
                case GameEnums.PeriodType.OT: return e.Game.Setup.Periods.OT.Length;
                default: return 0;
            }
        }

        /// <summary>
        /// The event's own team supplies its player and the other side comes from Opposite: with a
        /// home team, HomePlayer is that team's player and GuestPlayer the opponent's, and the
        /// reverse for a guest team. SetData later writes this Team's player as the winner.
        /// </summary>
        public static FaceOffEvent Translate(this FaceOffFor f)
        {
            return new FaceOffEvent()
            {
                HomePlayer = f.Team.IsHome ? f.PlayerOrNull.Translate() : f.Opposite.PlayerOrNull.Translate(),
                GuestPlayer = f.Team.IsGuest ? f.PlayerOrNull.Translate() : f.Opposite.PlayerOrNull.Translate(),
                Zone = f.Zone.Translate(),
                Team = f.Team.Translate()
            };
        }

        public static IcingEvent Translate(this IcingFor f)
        {
            return new IcingEvent()
            {
                Team = f.Team.Translate(),
                Zone = f.Zone.Translate()
            };
        }

        /// <summary>
        /// A guest team gives Guest; any other team gives Home.
        /// </summary>
        public static PossTeamChanged Translate(this TeamChangeFor f)
        {
            return new PossTeamChanged()
            {
                Team = f.Team.Translate(),
                TeamType = f.Team.IsGuest ? GameEnums.HomeGuest.Guest : GameEnums.HomeGuest.Home
            };
        }
        
        public static PossZoneChanged Translate(this ZoneChange f)
        {
            return new PossZoneChanged()
            {
                Zone = f.Zone.Translate(),
            };                       
        }

        public static ZoneEntryEvent Translate(this ZoneEntryFor f)
        {
            return new ZoneEntryEvent()
            {
                Team = f.Team.Translate(),
                Type = f.Type.Translate(),
                Zone = f.Zone.Translate(),
                IsByCancel = f.IsByCancel,
            };
        }

        /// <summary>
        /// Example: with Team home, WonByJerseyNo comes from HomePlayer and LostByJerseyNo from
        /// GuestPlayer; with Team guest the two swap. Each attribute is left out when its player is
        /// null, and Zone is left out when unset or None, so readers must treat all three as
        /// optional.
        /// </summary>
        internal static void SetData(this XElement e, FaceOffEvent fo)
        {
            SelectedPlayer winPlayer = fo.Team.IsHome ? fo.HomePlayer : fo.GuestPlayer;

            if (winPlayer != null)
            {
                e.Add(new XAttribute("WonByJerseyNo", winPlayer.JerseyNumber));
            }
            SelectedPlayer losePlayer = fo.Team.IsGuest ? fo.HomePlayer : fo.GuestPlayer;
            if (losePlayer != null)
            {
                e.Add(new XAttribute("LostByJerseyNo", losePlayer.JerseyNumber));
            }
            if ((fo.Zone != null) && (fo.Zone.Enum != GameEnums.Zone.None))
            {
                e.Add(new XAttribute("Zone", fo.Zone.Code));
            }
        }

        internal static void SetData(this XElement e, IcingEvent i)
        {
            e.Add(new XAttribute("Zone", i.Zone.Code));
        }

        /// <summary>
        /// Team changes write no attributes; the element name alone records the event.
        /// </summary>
        internal static void SetData(this XElement e, PossTeamChanged pt)
        {
        }
        internal static void SetData(this XElement e, PossZoneChanged pz)
        {
            e.Add(new XAttribute("Zone", pz.Zone.Code));
        }

        /// <summary>
        /// XAttribute writes IsByCancel in XML boolean form, true or false.
        /// </summary>
        internal static void SetData(this XElement e, ZoneEntryEvent pz)
        {
            e.Add(new XAttribute("Type", pz.Type.Id));
            e.Add(new XAttribute("Zone", pz.Zone.Code));
            e.Add(new XAttribute("IsByCancel", pz.IsByCancel));
        }

        /// <summary>
        /// The element name is the string form of the statistics-side FaceOffEvent value, and the
        /// attributes come from the SetData overload matching the runtime type; any other event
        /// type yields a bare element with no attributes.
        /// </summary>
        public static XElement ToXml(this EventBase ev, RENTELIO.Statistics.SingleGame.FaceOff.FaceOffEvent f)
        {
            XElement e = new XElement(f.ToString());
            if (ev is FaceOffEvent) { e.SetData(ev as FaceOffEvent); }
            else if (ev is IcingEvent) { e.SetData(ev as IcingEvent); }
            else if (ev is PossTeamChanged) { e.SetData(ev as PossTeamChanged); }
            else if (ev is PossZoneChanged) { e.SetData(ev as PossZoneChanged); }
            else if (ev is ZoneEntryEvent) { e.SetData(ev as ZoneEntryEvent); }
            return e;
        }
    }
}
