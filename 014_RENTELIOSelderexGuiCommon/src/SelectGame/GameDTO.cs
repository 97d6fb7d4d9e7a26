/*
 * Plain data holders for a three-level tree of districts, tournaments and games. Each district and
 * tournament starts with an empty child list, so items can be added without a null check. The
 * IsExpanded flag on each level holds that node's expand state.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.Common.SelectGame
{
    public class GameDTO
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Only code inside this assembly can set the team names, unlike the other properties.
        /// </summary>
        public string HomeTeamName { get; internal set; }
        public string GuestTeamName { get; internal set; }
        public bool IsExpanded { get; set; }
        public bool IsTest { get; set; }
        public int TournamentId { get; set; }
        public int SeasonId { get; set; }
        public int GameNumber { get; set; }
        public DateTime GameDate { get; set; }
    }

    public class TournamentDTO
    {
        public TournamentDTO()
        {
            Games = new List<GameDTO>();
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public List<GameDTO> Games { get; set; }
        public bool IsExpanded { get; set; }
    }

    public class DistrictDTO
    {
        public DistrictDTO()
        {
            Tournaments = new List<TournamentDTO>();
        }
        public List<TournamentDTO> Tournaments { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsExpanded { get; set; }
    }
}
