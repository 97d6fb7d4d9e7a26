/*
 * Holds the data for one goal in a game: both teams, which team scored, when it happened, the game
 * situation, rink and in-goal puck positions, the causing situation, the shot type, and an
 * empty-net flag.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Types
{
    public class GoalSummaryData
    {
        public int GameNumber { get; set; }
  
        public int HomeTeamId { get; set; }
        public string HomeTeamName { get; set; }

        public int GuestTeamId { get; set; }
        public string GuestTeamName { get; set; }
      
        public int ScoringTeamId { get; set; }

        /// <summary>
        /// This field and the other nullable fields below can be null when the value was not
        /// recorded.
        /// </summary>
        public int? TimeInPeriod { get; set; }

        public int PeriodNumber { get; set; }

        public GameEnums.GameSituation GameSituation { get; set; }

        /// <summary>
        /// Rink coordinates stay null when the position is unknown, so readers must check both
        /// values before plotting.
        /// </summary>
        public double? XPosRink { get; set; }
        public double? YPosRink { get; set; }

        /// <summary>
        /// Where the puck crossed into the goal, kept apart from the rink position above.
        /// </summary>
        public double? XPosPuckInGoal { get; set; }
        public double? YPosPuckInGoal { get; set; }

        public int? CausingSituationId { get; set; }
        public int? CausingSituationTypeId { get; set; }

        public int? ShotTypeId { get; set; }
        public string ShotTypeText { get; set; }

        /// <summary>
        /// Marks an empty-net goal.
        /// </summary>
        public bool IsENG { get; set; }
    }
}
