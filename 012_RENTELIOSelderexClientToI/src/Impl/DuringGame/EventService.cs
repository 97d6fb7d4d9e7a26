/*
 * Answers questions about the events in the locally loaded game and passes deletions on to the
 * local game file writer. All reads come from LocalGameFile.Game's event lists: GetDisplayList
 * hides clock events and puts the newest first, and Delete looks up an event's type before it
 * writes the deletion.
 */
using System.Linq;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Display;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    class EventService : ClientBase, IEventService
    {
        /// <summary>
        /// When bytype is null, the newest event of any type is the one compared. When no listed
        /// event matches, the answer is true, so an event counts as latest whenever nothing of its
        /// type is in the list.
        /// </summary>
        public bool IsLatestEvent(int evid, GameEnums.EventTypeTOI? bytype)
        {
            var ev = LocalGameFile.Game.GetEventById(evid);
            var latest = LocalGameFile.Game.DisplayListDescending.FirstOrDefault(x => bytype == null || x.EventType == bytype.Value);
            if (latest == null)
                return true;
            return ev.EventId == latest.EventId;
        }

        public GameEnums.EventTypeTOI GetTypeOf(int evid)
        {
            // SingleOrDefault throws if two display entries share the id, and a missing id becomes
            // a NotFoundException.
            var ev = LocalGameFile.Game.DisplayList.SingleOrDefault(x => x.EventId == evid);
            if (ev == null)
                throw new NotFoundException("Eventbase", evid);
            return ev.EventType;
        }
        public void Delete(int evid)
        {
            // The type is looked up first, so an unknown id throws here and nothing is written.
            var eventType = GetTypeOf(evid);
            LocalGameFileWriter.WriteDeleteEvent(evid, eventType);
        }

        public System.Collections.Generic.List<DisplayEvent> GetDisplayList(int? periodNo)
        {
            var data =
                LocalGameFile.Game.DisplayListDescending
                    .AsEnumerable()
                    .Where(x => x.EventType != GameEnums.EventTypeTOI.GameClock);
            if (periodNo != null)
                data = data.Where(x => x.PeriodNumber == periodNo.Value);

            // Ties in period and time are broken by creation time and then by id, so events with
            // equal clock times still come out in a fixed order.
            var displaylist =
                data.OrderByDescending(x => x.PeriodNumber)
                    .ThenByDescending(x => x.TimeInPeriod)
                    .ThenByDescending(x => x.CreatedAt)
                    .ThenByDescending(x => x.EventId)
                    .Translate();
            return displaylist.ToList();
        }

        public bool EventTypeIsEditable(RENTELIO.Base.Enums.GameEnums.EventTypeTOI type)
        {
            return false;
        }
        public bool EventTypeIsDeleteable(RENTELIO.Base.Enums.GameEnums.EventTypeTOI type)
        {
            // Only clock events may be deleted, and every other type is protected.
            switch (type)
            {
                case GameEnums.EventTypeTOI.GameClock:
                    return true;
                default:
                    return false;
            }
        }

        public ClockEvent GetLatestClockEvent()
        {
            var data = LocalGameFile.Game.LastGameClock;
            // Null means the game has no clock event yet, and callers get null rather than a
            // translated event.
            if (data == null)
                return null;
            return data.Translate();
        }
    }
}
