/*
 * Fetches the lookup data for seasons, groups, districts and tournaments from the server,
 * translating server types to client types and sorting districts and tournaments by name. Game
 * searches go through the common client proxy with the current connection context. The search
 * result arrives as flat lists of districts, tournaments, groups, games and venues, which are
 * assembled into a tree of districts, then one entry per group labelled with its tournament, then
 * games.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.AdminTool.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Types.Base;
using ServerTypes = RENTELIO.Selderex.Server.Types.ClientService.Common;
using SearchCriteriaTournament = RENTELIO.Selderex.Server.Types.ClientService.AdminTool.SearchCriteriaTournament;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Search
{
    internal class SearchDataProvider : AdminToolImplementationBase, ISearchDataProvider
    {
        private readonly ICommonClientProxy _CommonClientProxy;
        private readonly Common.Contracts.ILoginContext _LoginContext;

        public SearchDataProvider(Common.Contracts.ILoginContext context, ICommonClientProxy commonproxy)
        {
            _LoginContext = context;
            _CommonClientProxy = commonproxy;
        }

        #region AdminToolImplementationBase implementation

        protected override void performInit()
        {

        }

        #endregion

        public List<Season> GetSeasons()
        {
            return ServerFunctions.GetAllSeasons().Select(x => x.Translate()).ToList();
        }

        public List<Group> GetGroups(int tournamentid)
        {
            return ServerFunctions.GetGroups(tournamentid).Select(x => x.Translate()).ToList();
        }

        public List<District> GetDistricts()
        {
            return ServerFunctions.GetAllDistricts().Select(x => x.Translate()).OrderBy(x => x.Name).ToList();
        }

        public List<Tournament> GetTournaments(int seasonid, int? districtid, bool excludeTest = false)
        {
            SearchCriteriaTournament sc = new SearchCriteriaTournament();
            sc.DistrictId = districtid;
            sc.SeasonId = seasonid;
            sc.ExcludeTest = true;

            // Results are translated first and then sorted by their translated name.
            return ServerFunctions.GetTournaments(sc).Select(x => x.Translate()).OrderBy(x => x.Name).ToList();
        }

        public List<DistrictLookup> SearchGames(GameSearchCriteria sc)
        {
            // The criteria's season id is passed along separately and set on every game lookup
            // built from the result.
            return convertData(_CommonClientProxy.SearchGames(_LoginContext.ServerConnection.Context, sc.Translate()), sc.SeasonId);
        }

        #region private methods

        /// <summary>
        /// The returned list keeps the server's district order; the name-sorted loop only fills the
        /// entries, and because it works on the same DistrictLookup objects the changes show up in
        /// that list.
        /// </summary>
        private List<DistrictLookup> convertData(ServerTypes.GameSearchResult result, int seasonid)
        {
            List<DistrictLookup> data = new List<DistrictLookup>();
            // Only accept those games which have the competition group in result.Groups
            data.AddRange(result.Districts.Select(x => new DistrictLookup { Id = x.Id, Name = x.Name, Tournaments = new List<TournamentLookup>() }).ToList());

            foreach (DistrictLookup district in data.OrderBy(x => x.Name))
            {
                // Tournaments whose district is not in the result are dropped, as are groups whose
                // tournament is missing and games whose group is missing.
                foreach (ServerTypes.Tournament tournament in result.Tournaments.Where(x => x.DistrictId == district.Id))
                { 
                    foreach (ServerTypes.Group group in result.Groups.Where(x => x.TournamentId == tournament.Id).OrderBy(x => x.Id))
                    {
                        // Each TournamentLookup stands for a group: Id is the group id, and a
                        // group "A" in tournament "Cup" is named "A [Cup]".
                        TournamentLookup tl = new TournamentLookup()
                        {
                            Id = group.Id,
                            Name = $"{group.Name} [{tournament.Name}]",
                            Games = new List<GameLookup>()
                        };

                        // Games inside a group are ordered by game number.
                        foreach (ServerTypes.Game game in result.Games.Where(x => x.GroupId == group.Id).OrderBy(x=>x.GameNumber))
                        {
                            // GameDate keeps the date part, while GameTime puts the time of day on
                            // the default DateTime's date; VenueName uses Single, so a game whose
                            // venue id matches no venue, or more than one, throws.
                            tl.Games.Add(new GameLookup()
                            {
                                Id = game.Id,
                                GameDate = game.GameDateTime.Date,
                                GameTime = default(DateTime).Add(game.GameDateTime.TimeOfDay),
                                GameNumber = game.GameNumber,
                                HomeTeamName = game.HomeTeamName,
                                HomeTeamNameShort = game.HomeTeamNameShort,
                                GuestTeamName = game.GuestTeamName,
                                GuestTeamNameShort = game.GuestTeamNameShort,
                                IsTest = game.IsTest,
                                SeasonId = seasonid,
                                TournamentGroupId = group.Id,
                                VenueId = game.VenueId,
                                VenueName = result.Venues.Single(x => x.Id == game.VenueId).Name,
                                TournamentId = tournament.Id
                            });
                        }

                        // A group is added even when it has no games.
                        district.Tournaments.Add(tl);
                    }
                }
            }

            return data;
        }

        #endregion
    }
}
