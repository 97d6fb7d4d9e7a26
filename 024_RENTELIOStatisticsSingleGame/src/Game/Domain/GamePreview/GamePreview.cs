/*
 * Data holders for a pre-game preview: game, venue and group details, both team names,
 * head-to-head record, matchups, keys to the game, top scorers and side-by-side team comparisons.
 * Beyond the constructors' list setup and the TotalPoints sum, there is no logic.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview
{
    public class GamePreview
    {
        /// <summary>
        /// Only Home, Guest and Comparisons are created here; Matchups, HeadToHead, KeysToTheGame
        /// and TopScoringPlayers stay null until assigned.
        /// </summary>
        public GamePreview()
        {
            Home = new TeamInfo();
            Guest = new TeamInfo();
            Comparisons = new List<TeamComparison>();
        }

        public bool Show { get; set; }

        public int? GameId { get; set; }
        

        public int? GroupId { get; set; }

        public int? StatEntityId { get; set; }

        /// <summary>
        /// Held as text, unlike GameDate and GameTime, which are nullable DateTime values kept
        /// apart.
        /// </summary>
        public string CreatedAt { get; set; }

        public string VenueName { get; set; }

        public DateTime? GameDate { get; set; }

        public DateTime? GameTime { get; set; }

        public string GroupDisplayName { get; set; }

        public TeamInfo Home { get; set; }

        public TeamInfo Guest { get; set; }

        public List<Matchup> Matchups { get; set; }

        public HeadToHead HeadToHead { get; set; }

        public List<KeyToTheGame> KeysToTheGame { get; set; }

        public List<TopScoringPlayer> TopScoringPlayers { get; set; }

        public List<TeamComparison> Comparisons { get; set; }
    }

    public class TeamInfo
    {
        public string Name { get; set; }

        public string ShortName { get; set; }
    }

    public class HeadToHead
    {
        public HeadToHead()
        {
            // Starts with an empty list so callers can add games without a null check.
            HeadToHeads = new List<TeamHeadToHead>();
        }

        public int HomeWins { get; set; }

        public int GuestWins { get; set; }

        public int TiedGames { get; set; }

        public List<TeamHeadToHead> HeadToHeads { get; set; }
    }

    public class TeamHeadToHead
    {
        public int GameId { get; set; }

        public string Season { get; set; }
        
        public string GroupDisplayName { get; set; }

        public DateTime GameDate { get; set; }

        public string Venue { get; set; }

        public string Home { get; set; }

        public string Guest { get; set; }

        public string ResultDisplay { get; set; }

        public string PeriodResult { get; set; }

        public string ResultType { get; set; }
    }

    public class KeyToTheGame
    {
        /// <summary>
        /// Position of the entry within its list; Matchup and TeamComparison carry the same Sort
        /// property.
        /// </summary>
        public int Sort { get; set; }

        public string Description { get; set; }

        public string KeyType { get; set; }
    }

    public class Matchup
    {
        public int Sort { get; set; }

        public string Description { get; set; }
    }

    public class TeamComparison
    {
        public int Sort { get; set; }
        
        public string Name { get; set; }

        public string Code { get; set; }
        
        /// <summary>
        /// Home and Guest are strings, so each side's figure is stored as text rather than as a
        /// number.
        /// </summary>
        public string Home { get; set; }

        public string Guest { get; set; }

    }

    public class TopScoringPlayer
    {
        public int PlayerId { get; set; }

        public int TeamRank { get; set; }

        public string PlayerName { get; set; }

        public int PlayerTeamId { get; set; }
        
        public string TeamName { get; set; }

        public int GP { get; set; }

        public int Goals { get; set; }

        public int Assists { get; set; }

        /// <summary>
        /// Derived on each read, not stored: 3 goals and 2 assists give 5.
        /// </summary>
        public int TotalPoints { get { return Goals + Assists; } }

        public int PIM { get; set; }

        public int PositiveParticipation { get; set; }
    }
}
