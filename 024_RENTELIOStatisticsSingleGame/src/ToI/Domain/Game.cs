/*
 * Root object for one game's time-on-ice data. It owns the setup, both teams linked as each
 * other's opponent, the periods, the clock events and a helper. The event list, the display list
 * and the statistics are built on first read and kept until the matching Clear method sets them to
 * null. Code that changes events must therefore clear these caches, or later reads return stale
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Display;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Game;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain
{
    public class Game : GameBase
    {
        private DisplayEventList _displayeventlist;
        private EventList _eventlist;
        private Statistics.Game _gamestat;

        public override GameSetupBase GetSetup()
        {
            return Setup;
        }

        public override TeamBase GetHomeTeam()
        {
            return HomeTeam;
        }

        public override TeamBase GetGuestTeam()
        {
            return GuestTeam;
        }

        public Setup.Setup Setup { get; private set; }
        /// <summary>
        /// IsGuestClient and TeamForClient are both derived from this flag.
        /// </summary>
        public bool IsHomeClient { get; private set; }

        public bool IsGuestClient
        {
            get { return !IsHomeClient; }
        }

        public Team TeamForClient
        {
            get
            {
                if (IsHomeClient) return HomeTeam;
                return GuestTeam;
            }
        }

        public Team HomeTeam { get; private set; }

        public Team GuestTeam { get; private set; }

        public PeriodList Periods { get; private set; }

        public Helpers.Game.Helper Helper { get; private set; }

        internal Game(int id, bool ishome)
        {
            IsHomeClient = ishome;
            Setup = new Setup.Setup();
            Id = id;
            // Both teams exist before their Opponent links are set, and the Helper is created
            // last, after every collection is initialized.
            HomeTeam = new Team(this, GameEnums.HomeGuest.Home);
            GuestTeam = new Team(this, GameEnums.HomeGuest.Guest);
            HomeTeam.Opponent = GuestTeam;
            GuestTeam.Opponent = HomeTeam;
            Periods = new PeriodList();
            GameClocks = new HashSet<GameClock>();
            Helper = new Helpers.Game.Helper(this);
        }

        public HashSet<GameClock> GameClocks { get; private set; }

        internal void DeleteGameClock(int eventId)
        {
            GameClocks.RemoveWhere(x => x.EventId == eventId);
        }

        /// <summary>
        /// Null when there are no clocks; otherwise this is whatever the set enumerates last, with
        /// no sort by period or time.
        /// </summary>
        public GameClock LastGameClock => GameClocks.LastOrDefault();

        public EventBase GetEventById(int eventid)
        {
            // Searches the home team, then the guest team, then the clocks, and returns the first
            // match.
            EventBase e = HomeTeam.GetEventById(eventid);
            if (e != null) return e;
            e = GuestTeam.GetEventById(eventid);
            if (e != null) return e;
            // Clock equality goes by EventId, so the set holds at most one match and
            // SingleOrDefault cannot throw.
            e = GameClocks.SingleOrDefault(x => x.EventId == eventid);
            if (e != null) return e;

            return null;
        }

        internal void CreateDisplayEvents(DisplayEventList list)
        {
            foreach (GameClock e in GameClocks) list.Add(new DisplayEventClock(e));
        }

        internal void ClearDisplayList()
        {
            _displayeventlist = null;
        }

        public DisplayEventList DisplayList
        {
            get
            {
                // The null check sits outside the lock, so the lock only serializes construction.
                // ClearDisplayList forces a rebuild on the next read.
                if (_displayeventlist == null)
                {
                    lock (this)
                    {
                        _displayeventlist = DisplayEventList.Construct(this);
                    }
                }

                return _displayeventlist;
            }
        }

        public DisplayEventList DisplayListDescending
        {
            // Each read returns a new list sorted by MainSort in descending order, and the cached
            // list is left unchanged.
            get { return new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort)); }
        }

        internal void ClearEventList()
        {
            _eventlist = null;
        }

        public EventList EventList
        {
            get
            {
                if (_eventlist == null)
                {
                    lock (this)
                    {
                        _eventlist = new EventList(this);
                    }
                }

                return _eventlist;
            }
        }

        public EventList EventListDescending
        {
            // Goes through the copy constructor, so the result is ordered ascending by period,
            // time, CreatedAt and EventId. The cached list keeps its unsorted order.
            get { return new EventList(EventList); }
        }

        internal void ClearStatistics()
        {
            _gamestat = null;
        }

        public Statistics.Game Statistics
        {
            get
            {
                // Built on first read without locking, and rebuilt only after ClearStatistics.
                if (_gamestat == null)
                {
                    _gamestat = new Statistics.Game(this);
                }
                return _gamestat;
            }
        }
    }
}
