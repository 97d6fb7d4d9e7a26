using System;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Types
{
    /// <summary>
    /// Publish state of one report of a game. PublishedAt is null while it is unpublished;
    /// LatestPeriodEndTime is the end of the last period played, kept for the reports that are
    /// published after each period.
    /// </summary>
    public class PublishInfo
    {
        public ReportEnums.Game Type { get; set; }
        public DateTime? PublishedAt { get; set; }
        public TimeSpan? LatestPeriodEndTime { get; set; }
    }
}
