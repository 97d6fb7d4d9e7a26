/*
 * Holds one face-off game: two teams linked as each other's opponent, the periods, the setup and a
 * helper, plus two lazily built views, a display event list and a statistics object. Parsers fill
 * the teams' face-off sets and periods. The cached views are kept until ClearDisplayList or
 * ClearStatistics drops them, so the next read builds them again from the current state. Event
 * lookup searches the home team first, then the guest team.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Display;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Helpers.Game;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public class Game : GameBase
    {
        /// <summary>
        /// Cached display list; null means it is not built yet or was cleared.
        /// </summary>
        private DisplayEventList _displayeventlist;
        private Statistics.Game _gamestat;

        public Setup.Setup Setup { get; private set; }

        public Team HomeTeam { get; private set; }

        public Team GuestTeam { get; private set; }

        public PeriodList Periods { get; private set; }
        public Helpers.Game.Helper Helper { get; private set; }

        public Game(int id)
        {
            Id = id;
            HomeTeam = new Team(this, GameEnums.HomeGuest.Home);
            GuestTeam = new Team(this, GameEnums.HomeGuest.Guest);
            Periods = new PeriodList();
            Helper = new Helper(this);
            Setup = new Setup.Setup();

            // Each team points at the other, so a parsed face-off can store its losing entry on
            // team.Opponent.
            HomeTeam.Opponent = GuestTeam;
            GuestTeam.Opponent = HomeTeam;
        }

        internal void ClearDisplayList()
        {
	        _displayeventlist = null;
        }

        /// <summary>
        /// Built by DisplayEventList.Construct on the first read after creation or
        /// ClearDisplayList, then returned unchanged on later reads.
        /// </summary>
        public DisplayEventList DisplayList
        {
            get
            {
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

        /// <summary>
        /// Creates a new list on each read, sorted by MainSort from highest to lowest; the cached
        /// DisplayList keeps its own order.
        /// </summary>
        public DisplayEventList DisplayListDescending
        {
            get
            {
                return new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort));
            }
        }


        internal void ClearStatistics()
        {
            _gamestat = null;
        }

        /// <summary>
        /// Reports whether statistics are cached, without building them as a read of Statistics
        /// would.
        /// </summary>
        internal bool HasStatistics
        {
            get
            {
                return _gamestat != null;
            }
        }

        /// <summary>
        /// Built on the first read after creation or ClearStatistics; the same object is returned
        /// until ClearStatistics is called.
        /// </summary>
        public Statistics.Game Statistics
        {
            get
            {
                if (_gamestat == null)
                {
                    lock (this)
                    {
                        _gamestat = new Statistics.Game(this);
                    }
                }
                return _gamestat;
            }
        }

        /// <summary>
        /// Returns the home team's match if there is one, else the guest team's, else null; each
        /// team searches only its FaceOffsFor set.
        /// </summary>
        public EventBase GetEventById(int eventid)
        {
            var ev = HomeTeam.GetEventById(eventid);
            if (ev != null) return ev;
            ev = GuestTeam.GetEventById(eventid);
            if (ev != null) return ev;
            return null;
        }

        public override GameSetupBase GetSetup()
        {
            return Setup;
        }

        /// <summary>
        /// Returns HomeTeam for the home team.
        /// </summary>
        public override TeamBase GetHomeTeam()
        {
            return HomeTeam;
        }

        /// <summary>
        /// Returns GuestTeam for the guest team.
        /// </summary>
        public override TeamBase GetGuestTeam()
        {
            return GuestTeam;
        }
    }
}
