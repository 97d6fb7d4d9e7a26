/*
 * Carries one game's ids, number, date and team names; the team names have internal setters, so
 * only this assembly can assign them.
 */
using System;

namespace RENTELIO.Selderex.Gui.AdminTool.DTO
{
    public class GameDTO
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }

        public string HomeTeamName { get; internal set; }
        public string GuestTeamName { get; internal set; }
        public int TournamentId { get; set; }
        public int SeasonId { get; set; }
        public int GameNumber { get; set; }
        public DateTime GameDate { get; set; }
    }
}
