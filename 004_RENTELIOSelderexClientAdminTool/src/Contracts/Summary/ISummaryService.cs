using System.Collections.Generic;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Summary
{
    /// <summary>
    /// Builds goal summary exports, whether statistics, plot or Excel, for a list of games. Setting
    /// CancelOperation to true is the way to stop a running summary, so long runs over many games
    /// can be interrupted from outside. Only the statistics and plot exports take the includeENG
    /// flag.
    /// </summary>
    public interface ISummaryService
    {
        /// <summary>
        /// Set the cancel property to true stop GetSummary - Operations
        /// </summary>
        bool CancelOperation { get; set; }

        /// <summary>
        /// Create the export statistics for a list of games
        /// </summary>
        /// <param name="games"></param>
        /// /// <param name="includeENG"></param>
        /// <returns></returns>
        ExportContainer GoalSummaryStatistics(List<GameIdentification> games, bool includeENG);

        /// <summary>
        /// Create the export plot statistics
        /// </summary>
        /// <param name="games"></param>
        /// <param name="includeENG"></param>
        /// <returns></returns>
        ExportContainer GoalSummaryPlot(List<GameIdentification> games, bool includeENG);

        /// <summary>
        /// Create the goalsummary for excel
        /// </summary>
        /// <param name="games"></param>
        /// <returns></returns>
        ExportContainer GoalSummaryExcel(List<GameIdentification> games);
    }
}
