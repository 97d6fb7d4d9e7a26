/*
 * Root of one game's domain model. It owns the setup, the home and guest teams, the period list
 * and the helper that queries across them. The constructor links the two teams as each other's
 * Opponent before the helper is created. Display events and statistics are built on first access
 * and cached. ClearDisplayList and ClearStatistics drop these caches so that the next read
 * rebuilds them from current data.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Display;
using Statistics = RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Game;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Setup;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain
{
    public class Game : GameBase
    {
        public Setup.Setup Setup { get; private set; }

        public bool IsHomeClient { get; private set; }

        public bool IsGuestClient
        {
            get
            {
                return !IsHomeClient;
            }
        }

        public ShotsLight.Domain.Team HomeTeam { get; private set; }

        public ShotsLight.Domain.Team GuestTeam { get; private set; }

        public PeriodList Periods { get; private set; }

        public Helper Helper { get; private set; }

        #region abstract GetMethods (for cross cutting usage)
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

        private DisplayEventList _displayeventlist;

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
                    _displayeventlist = DisplayEventList.Construct(this);
                }

                // Each read constructs a new DisplayEventList from the cached one instead of
                // handing out the cached instance itself.
                return new DisplayEventList(_displayeventlist);
            }
        }

        public DisplayEventList DisplayListDescending
        {
            get
            {
                // Sorted by MainSort, highest first, and built from a fresh DisplayList read.
                return new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort));
            }
        }



        private Statistics.Game _gamestat;

        internal void ClearStatistics()
        {
            _gamestat = null;
        }

        public Statistics.Game Statistics
        {
            get
            {
                // The statistics object is created from the game's current state on the first
                // read. After ClearStatistics, the next read creates it again.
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


        internal Game(int id, bool ishome)
        {
            IsHomeClient = ishome;

            Setup = new Setup.Setup();
            Id = id;


            // Both teams exist, and their Opponent links are set both ways, before Helper is
            // constructed, so each team can reach the other.
            HomeTeam = new Team(this, GameEnums.HomeGuest.Home);
            GuestTeam = new Team(this, GameEnums.HomeGuest.Guest);

            HomeTeam.Opponent = GuestTeam;
            GuestTeam.Opponent = HomeTeam;

            Periods = new PeriodList();

            Helper = new Helper(this);
        }
    }
}
