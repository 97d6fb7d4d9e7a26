/*
 * Turns time-on-ice changes into GameEvent XML elements and appends them to the local game file.
 * These include periods, clock changes, shifts, position switches, out-of-game entries, custom
 * groups, deletions, roster changes and report publications. Each public method picks a
 * ToIFileEvent type, builds EventAttributes and child elements through extension methods, and
 * passes them to PerformAddEvent. PerformAddEvent assembles the element and hands it to
 * ILocalGameFile.AddEvent. Deletions are new elements that carry a DeleteEventId; earlier elements
 * are left in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile
{

    internal class LocalGameFileWriter : ILocalGameFileWriter 
    {

        #region Constructor

        public LocalGameFileWriter(ILocalGameFile lf)
        {
            _LocalGameFile = lf;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Every element built by this writer is appended to this file, which is supplied once in
        /// the constructor.
        /// </summary>
        private readonly ILocalGameFile _LocalGameFile;

        #endregion

        #region Private Methods

        /// <summary>
        /// The element gets a Type attribute holding the enum name, then the metadata attributes,
        /// then the child elements. For example, an edited shift with Id 7 in period 2 at time 95
        /// gives GameEvent Type="Shift" EditEventId="7" Period="2" Time="95" with clock and shift
        /// children.
        /// </summary>
        private void PerformAddEvent(ToIFileEvent type, EventAttributes attribs, List<XElement> inner)
        {
            XElement xElement = new XElement("GameEvent", new XAttribute("Type", type));

            List<XAttribute> attr = attribs.GetAsXml();
            if (attr != null)
            {
                // Null entries in either list are filtered out rather than added.
                if (attr.Count > 0)
                    xElement.Add(attr.Where(x => x != null));
            }

            if (inner != null)
            {
                if (inner.Count > 0)
                    xElement.Add(inner.Where(x => x != null));
            }

            // The lock is on this writer instance, so appends made through the same writer reach
            // the file one at a time.
            lock (this)
            {
                _LocalGameFile.AddEvent(xElement);
            }
        }

        /// <summary>
        /// Called with no inner elements, params gives an empty array, so the element gets no
        /// children; the delete writers rely on this.
        /// </summary>
        private void PerformAddEvent(ToIFileEvent type, EventAttributes attribs, params XElement[] inner)
        {
            PerformAddEvent(type, attribs, inner.ToList());
        }

        #endregion

        #region Public Methods

        #region Period

        public void WritePeriodEvent(Period p, TeamEnums.Side hometeamSide, TeamEnums.SideOrigin origin)
        {
            // Period events carry no metadata attributes; all period data lives in the child
            // element built for the given home-team side and origin.
            PerformAddEvent(ToIFileEvent.Period, new EventAttributes(), p.ToEditXml(hometeamSide, origin));
        }

        public void WritePeriodDeleteEvent(Period p)
        {
            PerformAddEvent(ToIFileEvent.DeletePeriod, new EventAttributes(), p.ToDeleteXml());
        }

        #endregion

        #region Event Writer

        public void WriteEvent(ClockEvent ev)
        {
            PerformAddEvent(
                ToIFileEvent.GameClock,
                ev.ToEventAttributes(),
                ev.ToClockElement());
        }

        public void WriteEvent(Shift ev)
        {
            // A shift carries two children, a clock element and a shift element, in that order.
            PerformAddEvent(
                ToIFileEvent.Shift,
                    ev.ToEventAttributes(),
                    ev.ToClockElement(),
                    ev.ToShiftElement());
        }

        public void WriteEvent(PositionSwitch ev)
        {
            PerformAddEvent(
                ToIFileEvent.PositionSwitch,
                    ev.ToEventAttributes(),
                    ev.ToPositionSwitchElement());
        }

        public void WriteEvent(OutOfGame ev)
        {
            PerformAddEvent(
                ToIFileEvent.OutOfGame,
                ev.ToEventAttributes(),
                ev.ToOutOfGameElement());
        }

        public void WriteEvent(CustomGroup ev)
        {
            PerformAddEvent(
                ToIFileEvent.Group,
                ev.ToEventAttributes(),
                ev.ToGroupElement());
        }

        #endregion

        #region  Write Delete Event

        /// <summary>
        /// The delete element reuses the deleted event's own Type and carries only DeleteEventId,
        /// with no children. Event types other than the five mapped ones throw before anything is
        /// written.
        /// </summary>
        public void WriteDeleteEvent(EventBase ev)
        {
            ToIFileEvent type;
            switch (ev.Type)
            {
                case GameEnums.EventTypeTOI.Shift:
                    type = ToIFileEvent.Shift;
                    break;

                case GameEnums.EventTypeTOI.OutOfGame:
                    type = ToIFileEvent.OutOfGame;
                    break;
                case GameEnums.EventTypeTOI.PositionSwitch:
                    type = ToIFileEvent.PositionSwitch;
                    break;
                case GameEnums.EventTypeTOI.Group:
                    type = ToIFileEvent.Group;
                    break;
                case GameEnums.EventTypeTOI.GameClock:
                    type = ToIFileEvent.GameClock;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
            PerformAddEvent(
                type,
                new EventAttributes()
                {
                    DeleteEventId = ev.Id
                });
        }

        /// <summary>
        /// This overload uses the same mapping but takes the id and type directly, for callers that
        /// do not hold the event object.
        /// </summary>
        public void WriteDeleteEvent(int evid, GameEnums.EventTypeTOI type)
        {
            ToIFileEvent tToIFileEvent;
            switch (type)
            {
                case GameEnums.EventTypeTOI.Shift:
                    tToIFileEvent = ToIFileEvent.Shift;
                    break;
                case GameEnums.EventTypeTOI.OutOfGame:
                    tToIFileEvent = ToIFileEvent.OutOfGame;
                    break;
                case GameEnums.EventTypeTOI.PositionSwitch:
                    tToIFileEvent = ToIFileEvent.PositionSwitch;
                    break;
                case GameEnums.EventTypeTOI.Group:
                    tToIFileEvent = ToIFileEvent.Group;
                    break;
                case GameEnums.EventTypeTOI.GameClock:
                    tToIFileEvent = ToIFileEvent.GameClock;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }

            PerformAddEvent(
                tToIFileEvent,
                new EventAttributes()
                {
                    DeleteEventId = evid
                });
        }

        #endregion

        #region WritePlayers

        /// <summary>
        /// Child elements are grouped as edits, then deletes, then additions, whatever their order
        /// in playerdiffs. Edits carry the new jersey number, line and position, while additions
        /// carry only the jersey number. The team goes into the TeamId attribute.
        /// </summary>
        public void WritePlayers(int teamid, List<ChangedPlayer> playerdiffs)
        {
            var playersElements = new List<XElement>();

            playersElements.AddRange(
                playerdiffs.Where(x => x.ChangeType == ChangeType.Edit)
                .Select(x => x.Player.ToShotsEditXml(
                        x.NewJerseyNumber, x.NewLine, x.NewPosition
                    )
                )
            );

            playersElements.AddRange(
                playerdiffs.Where(x => x.ChangeType == ChangeType.Delete)
                .Select(x => x.Player.ToShotsDeleteXml())
            );

            playersElements.AddRange(
                playerdiffs.Where(x => x.ChangeType == ChangeType.Add)
                .Select(x => x.Player.ToShotsEditXml(
                        x.NewJerseyNumber)
                )
            );

            PerformAddEvent(
                  ToIFileEvent.Players, new EventAttributes { TeamId = teamid },
             playersElements.ToArray());
        }

        #endregion

        #region WritePublishReport

        public void WritePublishReport(ReportEnums.Game type, DateTime createdAt)
        {
            // The report type and creation time travel only in the child element; the event has no
            // metadata attributes.
            PerformAddEvent(ToIFileEvent.PublishReport, new EventAttributes(), type.ToXml(createdAt));
        }

        #endregion

        #endregion
    }
}
