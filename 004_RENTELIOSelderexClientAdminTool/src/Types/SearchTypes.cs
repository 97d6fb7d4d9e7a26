using System;

namespace RENTELIO.Selderex.Client.AdminTool.Types
{
    /// <summary>
    /// A season of the search lists; Current marks the running one.
    /// </summary>
    public class Season
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Current { get; set; }
    }

    public class District
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Tournament
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
    }

    /// <summary>
    /// A group of a tournament. GroupNumber is what the game search filters by, Id what the
    /// statistics and output calls take.
    /// </summary>
    public class Group
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int GroupNumber { get; set; }
        public int TournamentId { get; set; }
    }

    /// <summary>
    /// The game search of the search panel. Null filters are left out of the search.
    /// </summary>
    public class GameSearchCriteria
    {
        public int SeasonId { get; set; }
        public int? DistrictId { get; set; }
        public int? TournamentId { get; set; }
        public int? GroupNo { get; set; }
        public int? GameNo { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public bool WithGamefiles { get; set; }
    }

    /// <summary>
    /// A game as the screens list it; GameDateDisplay is the formatted Date.
    /// </summary>
    public class GameDisplay
    {
        public int GameId { get; set; }
        public int GameNumber { get; set; }
        public int SeasonId { get; set; }
        public string HomeTeam { get; set; }
        public string GuestTeam { get; set; }
        public DateTime Date { get; set; }
        public string GameDateDisplay { get; set; }
    }
}
