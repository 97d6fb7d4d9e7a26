using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Types;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Search
{
    /// <summary>
    /// Search data for the client: seasons and districts first, then tournaments for a season, then
    /// the groups of one tournament. The district filter is nullable and excludeTest defaults to
    /// false, so test tournaments are included unless asked otherwise.
    /// </summary>
    public interface ISearchDataProvider
    {
        /// <summary>
        /// Get all seasons
        /// </summary>
        /// <returns></returns>
        List<Season> GetSeasons();

        /// <summary>
        /// Get all districts
        /// </summary>
        /// <returns></returns>
        List<District> GetDistricts();

        /// <summary>
        /// Get the list of tournaments...
        /// </summary>
        /// <returns></returns>
        List<Tournament> GetTournaments(int seasonid, int? districtid, bool excludeTest = false);

        /// <summary>
        /// Get the groups for a single tournament ...
        /// </summary>
        /// <returns></returns>
        List<Group> GetGroups(int tournamentid);

        /// <summary>
        /// Search for Games on server ...
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        List<DistrictLookup> SearchGames(GameSearchCriteria sc);

    }
}
