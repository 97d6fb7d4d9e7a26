/*
 * Holds a tournament with its games and derives a game count and a display label from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Selderex.Gui.AdminTool.DTO
{
    public class TournamentDTO
    {
        public TournamentDTO()
        {
            this.Games = new List<GameDTO>();
        }
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Returns a formatted value indicating the amount of games.
        /// </summary>
        public string Display
        {
            get
            {
                // For Name "Cup" and three games, this gives "Cup (3)".
                return string.Format("{0} ({1})", Name, GameCount);
            }
        }
        public List<GameDTO> Games { get; set; }
        public int GameCount
        {
            get
            {
                // The constructor fills Games, but the setter can still put null here, and null
                // counts as zero.
                if (Games == null)
                    return 0;

                return Games.Count();
            }
        }
    }
}
