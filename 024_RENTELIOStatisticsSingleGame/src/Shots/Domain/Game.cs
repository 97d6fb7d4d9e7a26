using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Display;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Game;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
	/// <summary>
	/// Game domain class - The game data is stored in this object as clean domain data.
	/// a Game object completely contains all the required data to describe a single game.
	/// </summary>
	public class Game :GameBase
	{
		private Statistics.Game _gamestat;

		public override GameSetupBase GetSetup()
		{
			return Setup;
		}

		/// <summary>
		/// Get home team
		/// </summary>
		/// <returns></returns>
		public override TeamBase GetHomeTeam()
		{
			return HomeTeam;
		}

		/// <summary>
		/// Get guest team
		/// </summary>
		/// <returns></returns>
		public override TeamBase GetGuestTeam()
		{
			return GuestTeam;
		}


		/// <summary>
		/// Game setup
		/// </summary>
		public Setup.Setup Setup { get; private set; }

		/// <summary>
		/// Is home team polling client
		/// </summary>
		public bool IsHomeClient
		{
			get;
			private set;
		}

		/// <summary>
		/// Is guest team polling client
		/// </summary>
		public bool IsGuestClient
		{
			get { return !IsHomeClient; }
		}

		/// <summary>
		/// Hometeam domain object
		/// </summary>
		public Team HomeTeam
		{
			get;
			private set;
		}

		/// <summary>
		/// Guestteam domain object
		/// </summary>
		public Team GuestTeam
		{
			get;
			private set;
		}


		/// <summary>
		/// Periods played in this game
		/// </summary>
		public PeriodList Periods
		{
			get;
			private set;
		}


		/// <summary>
		/// Get event by ID - If not found - null is returned
		/// </summary>
		/// <param name="eventid">Locate this Id</param>
		/// <returns></returns>
		public ActionBase GetActionById(int eventid)
		{
			var ev = HomeTeam.GetActionById(eventid);
			if (ev != null)
			{
				return ev;
			}

			ev = GuestTeam.GetActionById(eventid);
			if (ev != null)
			{
				return ev;
			}

			return null;
		}


		/// <summary>
		/// Game helper class
		/// </summary>
		public Helper Helper
		{
			get;
			private set;
		}


		/// <summary>
		/// Game object constructor
		/// Also the team objects are constructed with Game object as param
		/// </summary>
		/// <param name="id"></param>
		/// <param name="ishome"></param>
		internal Game(int id, bool ishome)
		{
			IsHomeClient = ishome;
			Setup = new Setup.Setup();

			Id = id;

			HomeTeam = new Team(this, GameEnums.HomeGuest.Home);
			GuestTeam = new Team(this, GameEnums.HomeGuest.Guest);
			HomeTeam.Opponent = GuestTeam;
			// The two teams point at each other, so both must exist before either Opponent is set.
			GuestTeam.Opponent = HomeTeam;
			Periods = new PeriodList();
			// Created last so the helper receives a game whose teams and periods are already in
			// place.
			Helper = new Helper(this);
		}


		/// <summary>
		/// Clear the currently cached statistics
		/// </summary>
		internal void ClearStatistics()
		{
			_gamestat = null;
		}


		/// <summary>
		/// Get the game statistics for this game. If no statistics,
		/// for some reason have been calculated yet - This is done.
		/// </summary>
		public Statistics.Game Statistics
		{
			get
			{
				// The cache is rebuilt on the next read after ClearStatistics sets it back to
				// null.
				if (_gamestat == null)
				{
					// The null check sits outside the lock, so two readers arriving together can
					// each build a new statistics object; the last assignment wins.
					lock (this)
					{
						_gamestat = new Statistics.Game(this);
					}
				}
				return _gamestat;
			}
		}


		/// <summary>
		/// Cached display event list
		/// </summary>
		private DisplayEventList _displayeventlist;

		/// <summary>
		/// Clear the currently cached display events
		/// </summary>
		internal void ClearDisplayList()
		{
			_displayeventlist = null;
		}


		/// <summary>
		/// Get the display event list for this game. If no list
		/// has been built yet - This is done.
		/// </summary>
		public DisplayEventList DisplayList
		{
			get
			{
				if (_displayeventlist == null)
				{
					// Built once and then kept until ClearDisplayList is called.
					_displayeventlist = DisplayEventList.Construct(this);
				}
				// Each read returns a new list built from the cached one, so callers can change
				// what they get without touching the cache.
				return new DisplayEventList(_displayeventlist);
			}
		}


		/// <summary>
		/// Get descending display list
		/// </summary>
		public DisplayEventList DisplayListDescending
		{
			// Sorts a fresh copy of the list by MainSort from highest to lowest; the cached list
			// keeps its own order.
			get { return new DisplayEventList(DisplayList.OrderByDescending(x => x.MainSort)); }
		}


		/// <summary>
		/// Cached draw event list
		/// </summary>
		private DrawEventList _draweventlist;

		/// <summary>
		/// Clear the currently cached draw events
		/// </summary>
		internal void ClearDrawList()
		{
			_draweventlist = null;
		}


		/// <summary>
		/// Get the draw event list for this game.
		/// </summary>
		public DrawEventList DrawList
		{
			get
			{
				if (_draweventlist == null)
				{
					_draweventlist = DrawEventList.Construct(this, false);
				}
				// A copy is returned so callers cannot change the cached draw list.
				return new DrawEventList(_draweventlist.AsEnumerable());
			}
		}


		/// <summary>
		/// Get the mirrored draw event list for this game.
		/// </summary>
		public DrawEventList DrawListMirrored
		{
			get
			{
				// The mirrored list is never cached; every read builds it again from the game.
				return new DrawEventList(DrawEventList.Construct(this, true).AsEnumerable());
			}
		}
	}
}
