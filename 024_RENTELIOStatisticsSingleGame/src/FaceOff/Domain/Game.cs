/*
 * Holds one face-off game: its setup, home and guest teams linked as each other's opponents, its
 * periods and its game-level zone changes. Display events and statistics are built lazily on first
 * read and cached in private fields. They stay cached until the matching Clear method drops them,
 * so the next read rebuilds them from the current events. Lookup by event id searches the zone
 * changes first, then the home team, then the guest team.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Game;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain
{
    public class Game : GameBase
    {

        /// <summary>
        /// Cache behind DisplayList; null means it was never built or was cleared after events
        /// changed.
        /// </summary>
        private DisplayEventList _displayeventlist;
        /// <summary>
        /// Cache behind Statistics. It is set either lazily, with no linked game or shot data, or
        /// by CreatePossessionStatistics.
        /// </summary>
        private RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Game _gamestat;


        #region Overrides of GameBase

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
        #endregion

        

        #region Properties
        public Setup.Setup Setup { get; private set; }
        public Team HomeTeam { get; private set; }
        public Team GuestTeam { get; private set; }
        public PeriodList Periods { get; private set; }
        public Helper Helper { get; private set; }
        internal HashSet<ZoneChange> ZoneChanges { get; private set; }
        #endregion
        

        #region CreateDisplayEvents
        /// <summary>
        /// Iterates a copy taken with ToList, so the loop never enumerates the set itself while
        /// items are added to the list.
        /// </summary>
        internal void CreateDisplayEvents(DisplayEventList list)
        {
            foreach (var et in ZoneChanges.ToList())
            {
                list.Add(new DisplayEventZoneChange(et));
            }
        }

        #endregion


        #region Display-Events

        /// <summary>
        /// Drops the cached display list so the next DisplayList read constructs it again from the
        /// current events.
        /// </summary>
        internal void ClearDisplayList()
        {
            _displayeventlist = null;
        }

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
        /// Builds a new list on every call, sorted by MainSort from highest to lowest; reading it
        /// also builds DisplayList if that is not cached yet.
        /// </summary>
        public DisplayEventList DisplayListDescending => new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort));

        #endregion

        

        #region GetEventById
        /// <summary>
        /// Returns null when no set holds the id. SingleOrDefault throws if two events in one set
        /// share the id. The team lookup searches only the For sets, so a paired event is found
        /// through its For half.
        /// </summary>
        public EventBase GetEventById(int eventid)
        {
            // Direkt am Spiel-Objekt..?
            var ge = ZoneChanges.SingleOrDefault(x => x.EventId == eventid);
            if (ge != null) return ge;

            // Team-Events
            var tge = HomeTeam.GetEventById(eventid);
            if (tge != null) return tge;

            tge = GuestTeam.GetEventById(eventid);
            return tge;
        }

        #endregion

        #region Statistics

        /// <summary>
        /// Forces the next Statistics read to rebuild. Statistics created by
        /// CreatePossessionStatistics are discarded too and come back without game or shot data.
        /// </summary>
        internal void ClearStatistics()
        {
            _gamestat = null;
        }

        internal bool HasStatistics => _gamestat != null;

        /// <summary>
        /// The lazy default passes null for the linked game and for both shot games; call
        /// CreatePossessionStatistics to build statistics with them instead.
        /// </summary>
        public Statistics.Game Statistics
        {
            get
            {
                if (_gamestat == null)
                {
                    lock (this)
                    {
                        _gamestat = new Statistics.Game(this, null, null, null);
                    }
                }
                return _gamestat;
            }
        }

       
        /// <summary>
        /// Replaces any cached statistics unconditionally with ones built from the given game and
        /// the home and guest shot games.
        /// </summary>
        public void CreatePossessionStatistics(RENTELIO.Statistics.SingleGame.Game.Domain.Game Game, Shots.Domain.Game ShotsHome, Shots.Domain.Game ShotsGuest)
        {
            _gamestat = new Statistics.Game(this, Game, ShotsHome, ShotsGuest);
        }
        #endregion

        /// <summary>
        /// Each team gets the other as Opponent right after both exist; event parsing uses Opponent
        /// to store the mirrored half of each event.
        /// </summary>
        internal Game(int id)
        {
            Setup = new Setup.Setup();
            Id = id;
            HomeTeam = new Team(this, Base.Enums.GameEnums.HomeGuest.Home);
            GuestTeam = new Team(this, Base.Enums.GameEnums.HomeGuest.Guest);

            HomeTeam.Opponent = GuestTeam;
            GuestTeam.Opponent = HomeTeam;
            Periods = new PeriodList();
            Helper = new Helper(this);
            ZoneChanges = new HashSet<ZoneChange>();
        }
        
        
        
    }
}
