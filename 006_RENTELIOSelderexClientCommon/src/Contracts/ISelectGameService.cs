/*
 * Finds games in the cache by season or on the server by search criteria, each with an optional
 * home or guest filter. It also lists valid venues and seasons and opens one game. OpenGame takes
 * the file version to load and uses Default when none is given.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ISelectGameService
    {
        IList<DistrictLookup> GetAllCachedGames(int seasonid, GameEnums.HomeGuest? homeguest = null);
        int GetLastReportedGame();
        int CurrentSeasonId { get; }
        IList<DistrictLookup> GetGames(SearchCriteria sc, GameEnums.HomeGuest? homeguest = null);
        IList<IdName> GetValidVenues();
        IList<IdName> GetValidSeasons();
        void OpenGame(GameIdentification gameidentification, bool openAsNew, FileVersion gamefileversion = FileVersion.Default, GameEnums.HomeGuest? homeguest = null);
    }
}
