/*
 * Searches a season's games either through the login context's server connection or through the
 * local game-file search service, depending on the connection type, and turns the hits into a
 * district, tournament-group, game lookup tree. GetGames runs the search on the chosen source,
 * keeps the raw store, then narrows it by venue and converts it. GetValidVenues reads that kept
 * store, so it returns an empty list until GetGames has searched. GetAllLocalGames skips the kept
 * store and converts every local game of the season for the resolved client type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Common.Impl.SelectGame
{
	public class SearchHelper
	{
		#region fields

		private ILoginContext _CurrentContext;
		private ILocalGameFilesSearchService _LocalSearchService;
		private IClientConfiguration _ClientConfig;

		/// <summary>
		/// Written by GetGames after each search but not read by the members here.
		/// </summary>
		private SearchCriteria lastsearchcriteria = null;
		/// <summary>
		/// Unfiltered store from the last source search, null until GetGames has searched;
		/// searchInCurrentResult and GetValidVenues read it.
		/// </summary>
		private SearchResultStore lastsearchresult = null;

		#endregion

		#region constructor

		public SearchHelper(ILoginContext context, ILocalGameFilesSearchService lgfss, IClientConfiguration clientconfig)
		{
			_CurrentContext = context;
			_LocalSearchService = lgfss;
			_ClientConfig = clientconfig;
		}

		#endregion

		public IList<IdName> GetValidVenues()
		{
			if (lastsearchresult == null)
			{
				return new List<IdName>();
			}
			else
			{
				// Venues come from the whole stored result, not only those used by matching games.
				return lastsearchresult.Venues.Select(x => new IdName { Id = x.Id, Name = x.Name }).ToList();
			}
		}

		public IList<DistrictLookup> GetGames(SearchCriteria sc, RENTELIO.Base.Enums.GameEnums.HomeGuest? homeguest)
		{
			// With neither a date nor a game number, returns early and leaves the stored result
			// untouched.
			if (sc.Date == null && sc.GameNumber == null)
				return new List<DistrictLookup>();
			if (sc.SeasonId == 0) throw new MessageException("SeasonId missing");
			// A game number wins over date and venue; clearing them mutates the caller's criteria
			// object, and the venue filter in searchInCurrentResult then does nothing.
			if (sc.GameNumber != null)
			{
				sc.Date = null;
				sc.VenueId = null;
			}
			
			if (_CurrentContext.Type == RENTELIO.Types.Enums.ConnectionEnums.ConnectionType.Local)
			{
				// Only the local path uses homeguest, to pick a client type; the server search
				// ignores it.
				lastsearchresult = searchOnLocal(sc, homeguest);
			}
			else
			{
				lastsearchresult = searchOnServer(sc);
			}
			
			lastsearchcriteria = sc;
			return searchInCurrentResult(sc);
		}

		private IList<DistrictLookup> searchInCurrentResult(SearchCriteria sc)
		{
			// The venue filter is applied again here on the stored games.
			var games = lastsearchresult.Games.AsQueryable();
			if (sc.VenueId != null)
			{
				games = games.Where(x => x.VenueId == sc.VenueId.Value);
			}

			// Each level is cut back to parents of what survived below: groups with a remaining
			// game, tournaments with a remaining group, districts with a remaining tournament.
			var groups = lastsearchresult.Groups.Where(x => games.Any(y => y.GroupId == x.Id)).ToList();
			var tournaments = lastsearchresult.Tournaments.Where(x => groups.Any(y => y.TournamentId == x.Id));
			var fromlocal = _CurrentContext.Type == RENTELIO.Types.Enums.ConnectionEnums.ConnectionType.Local;
			// Local tournaments link to districts by name, server ones by district Id.
			var districts = lastsearchresult.Districts.Where(x => tournaments.Any(y => fromlocal ? string.Equals(y.DistrictName, x.Name) : y.DistrictId == x.Id));

			var result = new SearchResultStore
			{
				Venues = lastsearchresult.Venues,
				Tournaments = tournaments.ToList(),
				Groups = groups,
				Games = games.ToList(),
				Districts = districts.ToList()
			};

			return convertData(result, sc.SeasonId, fromlocal);
		}

		private SearchResultStore searchOnServer(SearchCriteria sc)
		{
			var gsc = new GameSearchCriteria
				   {
					   SeasonId = sc.SeasonId,
					   VenueId = sc.VenueId,
					   GameDate = sc.Date,
					   GameNumber = sc.GameNumber
				   };
			var res = _CurrentContext.ServerConnection.SearchGames(gsc);
			return new SearchResultStore
			{
				Tournaments = res.Tournaments,
				Groups = res.Groups,
				Venues = res.Venues,
				Games = res.Games,
				Districts = res.Districts
			};
		}

		private SearchResultStore searchOnLocal(SearchCriteria sc, RENTELIO.Base.Enums.GameEnums.HomeGuest? homeguest)
		{
			// Loads the whole season locally; all narrowing happens in memory below.
			var result = _LocalSearchService.All(sc.SeasonId);
			var clienttype = _ClientConfig.GetClientType(homeguest);
			var games = result.Games.Where(x => x.ClientType == clienttype);

			// only games with this number or all games on one venue for a specified date
			// we need this because the game file could contain counter games 
			// and the corresponding regular games. We want only the first to appear in the GameEdit,
			// otherwise refactor that Tabs of GameEdit are synchronized.
			// Now refactoring may be mandatory because of multiple referee at one game
			if (sc.GameNumber != null)
			{
				games = games.Where(x => x.GameNumber == sc.GameNumber.Value);
			}
			else
			{
				if (sc.VenueId != null)
				{
					games = games.Where(x => x.VenueId == sc.VenueId.Value);
				}

				if (sc.Date != null)
				{
					// Only the date part of a game's time is compared, so a criteria date with a
					// nonzero time of day matches no game.
					games = games.Where(x => x.GameDateTime.Date == sc.Date.Value);
				}
			}

			var groups = result.Groups.Where(x => games.Any(y => y.GroupId == x.Id)).ToList();
			var tournaments = result.Tournaments.Where(x => groups.Any(y => y.TournamentId == x.Id));
			var districts = result.Districts.Where(x => tournaments.Any(y => string.Equals(y.DistrictName, x.Name)));

			var store = new SearchResultStore
			{
				Venues = result.Venues,
				Tournaments = tournaments.ToList(),
				Groups = groups,
				Games = games.ToList(),
				Districts = districts.ToList()
			};

			return store;
		}

		public IList<DistrictLookup> GetAllLocalGames(int seasonid, RENTELIO.Base.Enums.GameEnums.HomeGuest? homeguest)
		{
			var result = _LocalSearchService.All(seasonid);
			var clienttype = _ClientConfig.GetClientType(homeguest);
			var games = result.Games.Where(x => x.ClientType == clienttype).ToList();
			var groups = result.Groups.Where(x => games.Any(y => y.GroupId == x.Id)).ToList();
			var tournaments = result.Tournaments.Where(x => groups.Any(y => y.TournamentId == x.Id)).ToList();
			// Unlike the search path, venues are cut to those used by the kept games.
			var venues = result.Venues.Where(x => games.Any(y => y.VenueId == x.Id)).ToList();
			var districts = result.Districts.Where(x => tournaments.Any(z => string.Equals(z.DistrictName, x.Name))).ToList();

			var res = new SearchResultStore
			{
				Venues = venues,
				Tournaments = tournaments,
				Groups = groups,
				Games = games,
				Districts = districts
			};

			return convertData(res, seasonid, true);
		}

		private List<DistrictLookup> convertData(SearchResultStore result, int seasonid, bool fromlocal)
		{
			var dlusts = new List<DistrictLookup>();
			// Builds one lookup per district up front; they stay in the store's order, because the
			// OrderBy below only sets the order in which they are filled.
			dlusts.AddRange(result.Districts.Select(x => new DistrictLookup { Id = x.Id, Name = x.Name, Tournaments = new List<TournamentLookup>() }).ToList());

			foreach (var district in dlusts.OrderBy(x => x.Name))
			{
				// Matches tournaments to the district the same way searchInCurrentResult did: by
				// name for local data, by Id otherwise.
				foreach (var tournament in result.Tournaments.Where(x => fromlocal ? string.Equals(x.DistrictName, district.Name) : x.DistrictId == district.Id))
				{
					foreach (var group in result.Groups.Where(x => x.TournamentId == tournament.Id).OrderBy(x => x.Id))
					{
						// Each group becomes a TournamentLookup carrying the group Id; a group "A"
						// in tournament "Cup" gets the name "A [Cup]".
						var dl = new TournamentLookup { Id = group.Id, Name = string.Format("{0} [{1}]", group.Name, tournament.Name) };
						dl.Games = new List<GameLookup>();
						foreach (var game in result.Games.Where(x => x.GroupId == group.Id).OrderBy(x => x.GameNumber))
						{
							// GameTime is the default DateTime plus the game's time of day, so
							// only its time part carries meaning; the venue lookup uses Single and
							// throws if the game's venue is absent from, or repeated in, the
							// store's venues.
							var sb = new GameLookup
							{
								Id = game.Id,
								SeasonId = seasonid,
								GameNumber = game.GameNumber,
								GameDate = game.GameDateTime.Date,
								GameTime = (new DateTime()).Add(game.GameDateTime.TimeOfDay),
								HomeTeamName = game.HomeTeamName,
								HomeTeamNameShort = game.HomeTeamNameShort,
								GuestTeamName = game.GuestTeamName,
								GuestTeamNameShort = game.GuestTeamNameShort,
								TournamentGroupId = group.Id,
								TournamentId = tournament.Id,
								IsTest = game.IsTest,
								VenueId = game.VenueId,
								VenueName = result.Venues.Single(x => x.Id == game.VenueId).Name
							};
							// Games are added in game-number order within each group.
							dl.Games.Add(sb);
						}
						// Groups are added in group-Id order under their district.
						district.Tournaments.Add(dl);
					}
				}
			}

			return dlusts;
		}
	}
}
