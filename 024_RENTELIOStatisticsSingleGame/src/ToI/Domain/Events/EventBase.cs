/*
 * Defines the common base for events read from XML, where each event carries its game, an id, a
 * period number, a time within that period and a creation timestamp. EventList gathers a game's
 * out-of-game, clock, shift and position-switch events into one list, and its copy constructor
 * rebuilds a list in chronological order. GameClock is an event that adds a running flag and
 * reports no player.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    /// <summary>
    /// Equality and hashing use EventId alone, so a HashSet of events keeps at most one entry per
    /// id and drops a later Add with a known id.
    /// </summary>
    public abstract class EventBase :  IEquatable<EventBase>
    {
        internal abstract bool PlayerHasEvent(int playerid);

        public Game Game { get; private set; }

        public int EventId { get; private set; }

        public int PeriodNumber { get; private set; }

        public int TimeInPeriod { get; private set; }

        public DateTime CreatedAt { get; internal set; }

        public EventBase(Game game, XElement element)
        {
            Game = game;
            EventId = element.ReadAInt("Id");
            PeriodNumber = element.ReadAInt("Period");
            TimeInPeriod = element.ReadAInt("Time");
            CreatedAt = element.ReadADateTime("CreatedAt");
        }
        /// <summary>
        /// Looked up on every read; it is null when the game has no period with this number.
        /// </summary>
        public Domain.Period Period => Game.Helper.Period.GetPeriodOrNull(PeriodNumber);

        public override bool Equals(object obj)
        {
            EventBase p = obj as EventBase;
            if (p == null) return false;
            return Equals(p);
        }

        public bool Equals(EventBase other)
        {
            return EventId.Equals(other.EventId);
        }

        public override int GetHashCode()
        {
            return EventId.GetHashCode();
        }
    }

    public class EventList : System.Collections.Generic.List<EventBase>
    {
        public EventList(Game game)
        {
            // Events are appended set by set in this order, with no sorting.
            AddRange(game.HomeTeam.OutOfGames);
            AddRange(game.GuestTeam.OutOfGames);
            AddRange(game.GameClocks);
            AddRange(game.HomeTeam.Shifts);
            AddRange(game.HomeTeam.PositionSwitches);
            AddRange(game.GuestTeam.Shifts);
            AddRange(game.GuestTeam.PositionSwitches);
        }

        public EventList(EventList list)
        {
            // Sorts ascending by period, then time, then CreatedAt, then EventId. For example, two
            // events in period 2 at time 300 are ordered by their creation timestamps, and by id
            // only if those timestamps are also equal.
            var orderedeventlist = list
                    .OrderBy(x => x.PeriodNumber)
                    .ThenBy(x => x.TimeInPeriod)
                    .ThenBy(x => x.CreatedAt)
                    .ThenBy(x => x.EventId)
                ;

            AddRange(orderedeventlist);
        }
    }

    public class GameClock : EventBase
    {
        public bool IsRunning { get; private set; }

        public GameClock(Game g, XElement e) : base(g, e)
        {
            var clock = e.Element("Clock");
            if (clock == null) throw new ValidationException("Missing Clock Element for Clock Event");
            // Without the IsRunning attribute the clock counts as stopped.
            IsRunning = clock.ReadABoolNull("IsRunning") ?? false;
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }
}
