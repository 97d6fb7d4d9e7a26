/*
 * Holds a district's id, name, expanded state and tournaments; the constructor starts the
 * tournament list empty rather than null.
 */
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.AdminTool.DTO
{
    public class DistrictDTO
    {
        public DistrictDTO()
        {
            this.Tournaments = new List<TournamentDTO>();
        }

        public List<TournamentDTO> Tournaments { get; set; }

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsExpanded { get; set; }
    }
}
