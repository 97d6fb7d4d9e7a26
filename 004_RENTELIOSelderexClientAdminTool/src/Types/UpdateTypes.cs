using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.AdminTool.Types
{
    /// <summary>
    /// What the update screen does to each chosen game: the Update flags rewrite the stored files,
    /// the Publish flags publish the reports of each kind.
    /// </summary>
    public class GameUpdateParameters
    {
        public bool UpdateGameFiles { get; set; }
        public bool UpdateShotFiles { get; set; }
        public bool UpdateTOIFiles { get; set; }

        public bool PublishBeforeGameReports { get; set; }
        public bool PublishGameReports { get; set; }
        public bool PublishShotsReports { get; set; }
        public bool PublishFOReports { get; set; }
        public bool PublishTOIReports { get; set; }
        public bool PublishMediaReports { get; set; }
    }

    /// <summary>
    /// The groups (or single games of them) to update on the server, and what to rebuild.
    /// </summary>
    public class GroupUpdateParameter
    {
        public List<int> GroupIds { get; set; }
        public List<int> GameIds { get; set; }
        public bool RecalculateGroupStandings { get; set; }
        public bool UpdateOfficialStatistics { get; set; }
        public bool UpdateTeamRosters { get; set; }
        public bool RecreateTodaysGames { get; set; }
        public bool RecreateGamePreviews { get; set; }
    }

    /// <summary>
    /// The games handed to the server's workers and the jobs they run on them.
    /// </summary>
    public class PostWorkerParamters
    {
        public List<int> GameIds { get; set; }
        public bool SendToCreateStreaks { get; set; }
        public bool SendToUpdateStats { get; set; }
    }
}
