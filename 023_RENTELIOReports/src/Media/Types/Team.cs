/*
 * Plain data shapes for teams and their players, one pair for line assignments and one for missing
 * players.
 */
using System.Collections.Generic;

namespace RENTELIO.Reports.Media.Types {
    public class LineTeam {
        public int TeamId { get; set; }
        public bool IsHome { get; set; }

        /// <summary>
        /// Not initialized here, so Players is null until a caller assigns a list.
        /// </summary>
        public List<LinePlayer> Players { get; set; }
    }

    public class LinePlayer {
        public string Pos { get; set; }
        public string Line { get; set; }

        public int PlayerId { get; set; }
    }

    public class MissingPlayerTeam {
        public int TeamId { get; set; }
        public bool IsHome { get; set; }

        /// <summary>
        /// Likewise null until assigned.
        /// </summary>
        public List<MissingPlayer> Players { get; set; }
    }

    public class MissingPlayer {
        public string Pos { get; set; }
        public int PlayerId { get; set; }
    }
}
