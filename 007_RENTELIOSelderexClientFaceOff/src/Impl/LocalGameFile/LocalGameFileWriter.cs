/*
 * Turns game actions, deletions, period changes, roster changes and report publications into
 * "GameEvent" XML elements and appends them to LocalGameFile. Each public Write method fills an
 * EventAttributes set and optional child elements, then passes them to addEvent. addEvent builds
 * the element, drops null pieces and appends it under a lock, flagging whether the event type
 * counts as real-time. Deletes are written as records of the same event type carrying only the id
 * to delete, so the type chosen for writing and for deleting must agree.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.LocalGameFile
{
    public class LocalGameFileWriter : FaceOffImplementationBase, ILocalGameFileWriter
    {
        public LocalGameFileWriter()
        {
        }

        /// <summary>
        /// No setup is needed here, since the writer keeps no state of its own between calls.
        /// </summary>
        public override void performInit()
        {
        }

        /// <summary>
        /// Builds one event element and appends it. The Type attribute carries the enum member's
        /// name, followed by the attributes from EventAttributes and any child elements. Nulls are
        /// filtered out of both, so callers may pass optional parts as null. Writers that pass no
        /// children, such as the team change writer, get an empty params array, and nothing is
        /// added.
        /// </summary>
        private void addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent type, EventAttributes attribs, params XElement[] inner)
        {
            XElement e = new XElement("GameEvent", new XAttribute("Type", type));
            var attrs = attribs.GetAsXml();
            if (attrs != null && attrs.Count > 0)
            {
                e.Add(attrs.Where(x => x != null));
            }

            if (inner != null && inner.Count() > 0)
            {
                e.Add(inner.Where(x => x != null));
            }

            // Appends happen one at a time, so concurrent writers cannot interleave inside
            // LocalGameFile.AddEvent. The second argument tells the file whether this event type
            // is real-time, as decided by IsRealTimeEvent.
            lock (this)
            {
                LocalGameFile.AddEvent(e, type.IsRealTimeEvent());
            }
        }

        private void WriteFaceOffEvent(Types.FaceOffEvent fo)
        {
            // The face-off carries its team, period and game time, its own id as EditEventId, and
            // its details as a child element built for the FaceOff type.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.FaceOff,
                new EventAttributes()
                {
                    PeriodNumber = fo.Period.Number,
                    Time = fo.GameTime,
                    TeamId = fo.Team.Id,
                    EditEventId = fo.Id,
                    IsSteppedThrough = fo.IsSteppedThrough
                },
                fo.ToXml(Statistics.SingleGame.FaceOff.FaceOffEvent.FaceOff));
        }

        private void WriteIcingEvent(IcingEvent fo)
        {
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.Icing,
                new EventAttributes()
                {
                    PeriodNumber = fo.Period.Number,
                    Time = fo.GameTime,
                    TeamId = fo.Team.Id,
                    EditEventId = fo.Id,
                    IsSteppedThrough = fo.IsSteppedThrough
                },
                fo.ToXml(Statistics.SingleGame.FaceOff.FaceOffEvent.Icing));
        }

        private void WriteTeamChangeEvent(PossTeamChanged fo)
        {
            // Possession team changes are recorded under the TeamChange type. The delete path uses
            // the same type, so both must change together.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.TeamChange,
                new EventAttributes()
                {
                    PeriodNumber = fo.Period.Number,
                    Time = fo.GameTime,
                    TeamId = fo.Team.Id,
                    EditEventId = fo.Id,
                    IsSteppedThrough = fo.IsSteppedThrough
                });
        }

        private void WriteZoneChangeEvent(PossZoneChanged fo)
        {
            // Unlike the other action writers, this one sets no TeamId. Only the period, time, id
            // and the child element identify the zone change.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneChange,
                new EventAttributes()
                {
                    PeriodNumber = fo.Period.Number,
                    Time = fo.GameTime,
                    EditEventId = fo.Id,
                    IsSteppedThrough = fo.IsSteppedThrough
                },
                fo.ToXml(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneChange));
        }

        private void WriteZoneEntryEvent(ZoneEntryEvent ev)
        {
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneEntry,
                new EventAttributes()
                {
                    PeriodNumber = ev.Period.Number,
                    Time = ev.GameTime,
                    TeamId = ev.Team.Id,
                    EditEventId = ev.Id,
                    IsSteppedThrough = ev.IsSteppedThrough
                },
                ev.ToXml(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneEntry));
        }

        public void WriteActionEvent(EventBase action)
        {
            // Dispatches on runtime type to the matching writer, and the first matching branch
            // wins. A null action, or a type not listed here, matches no branch and writes
            // nothing.
            if (action is Types.FaceOffEvent)
            {
                WriteFaceOffEvent(action as Types.FaceOffEvent);
            }
            else if (action is IcingEvent)
            {
                WriteIcingEvent(action as IcingEvent);
            }
            else if (action is PossTeamChanged)
            {
                WriteTeamChangeEvent(action as PossTeamChanged);
            }
            else if (action is PossZoneChanged)
            {
                WriteZoneChangeEvent(action as PossZoneChanged);
            }
            else if (action is ZoneEntryEvent)
            {
                WriteZoneEntryEvent(action as ZoneEntryEvent);
            }
        }

        public void WriteDeleteActionEvent(int evId, Base.Enums.GameEnums.EventTypeFO e)
        {
            // Writes a deletion record: the same event type that was used when the event was
            // written, with DeleteEventId set to evId and no child elements. An EventTypeFO value
            // not listed in the switch writes nothing. For example, deleting icing 42 appends an
            // Icing event whose EventAttributes hold only DeleteEventId = 42.
            switch (e)
            {
                case Base.Enums.GameEnums.EventTypeFO.FaceOff:
                    addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.FaceOff,
                        new EventAttributes() { DeleteEventId = evId });
                    break;
                case Base.Enums.GameEnums.EventTypeFO.Icing:
                    addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.Icing,
                        new EventAttributes() { DeleteEventId = evId });
                    break;
                case Base.Enums.GameEnums.EventTypeFO.TeamChange:
                    addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.TeamChange,
                        new EventAttributes() { DeleteEventId = evId });
                    break;
                case Base.Enums.GameEnums.EventTypeFO.ZoneChange:
                    addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneChange,
                        new EventAttributes() { DeleteEventId = evId });
                    break;
                case Base.Enums.GameEnums.EventTypeFO.ZoneEntry:
                    addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.ZoneEntry,
                        new EventAttributes() { DeleteEventId = evId });
                    break;
            }
        }

        public void WritePeriodEvent(Common.CommonTypes.Period p, TeamEnums.Side hometeamside, TeamEnums.SideOrigin origin)
        {
            // The period's edit XML depends on which side the home team plays and on the side
            // origin, and both are passed through to ToEditXml. EventAttributes stay empty.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.Period,
                new EventAttributes(),
                p.ToEditXml(hometeamside, origin));
        }

        /// <summary>
        /// Removes an empty last period; the file refuses it when the period holds events.
        /// </summary>
        public void WritePeriodDeleteEvent(Common.CommonTypes.Period p)
        {
            // The period to remove is identified only by the child element from ToDeleteXml.
            // EventAttributes are left empty.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.DeletePeriod,
                new EventAttributes(),
                p.ToDeleteXml());
        }

        /// <summary>
        /// Writes one Players event for a team, with TeamId set and the player changes as child
        /// elements.
        /// </summary>
        public void WritePlayers(int teamid, System.Collections.Generic.List<Common.CommonTypes.ChangedPlayer> playerdiffs)
        {
            //data points
            System.Collections.Generic.List<XElement> inner = new System.Collections.Generic.List<XElement>();

            // Deletes go before edits so that an edited player is first removed and then written
            // again with its new jersey number. For example, one edited and one added player give
            // two delete elements and then two edit elements. Removed players get only a delete
            // and Added players only an edit.
            inner.AddRange(playerdiffs.Where(x => x.ChangeType == Common.CommonTypes.ChangeType.Edit || x.ChangeType == Common.CommonTypes.ChangeType.Delete)
                .Select(x => x.Player.ToShotsDeleteXml()));
            // Edited and added players are written with their new jersey number. Diffs with any
            // other ChangeType are left out of both lists.
            inner.AddRange(playerdiffs.Where(x => x.ChangeType == Common.CommonTypes.ChangeType.Edit || x.ChangeType == Common.CommonTypes.ChangeType.Add)
                .Select(x => x.Player.ToShotsEditXml(x.NewJerseyNumber)));

            // A record is written even when there are no diffs. The Players event then has no
            // children.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.Players,
                new EventAttributes() { TeamId = teamid },
                inner.ToArray());
        }

        public void WritePublishReport(ReportEnums.Game type, DateTime createdAt)
        {
            // Records that a report of the given kind was published. The creation time is passed
            // to type.ToXml, which builds the child element.
            addEvent(Statistics.SingleGame.FaceOff.FaceOffEvent.PublishReport,
                new EventAttributes(),
                type.ToXml(createdAt));
        }
    }
}
