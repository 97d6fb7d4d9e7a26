using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient
{
    /// <summary>
    /// Answers whether reports are already published and lists what has been published. The type
    /// filter for the list is nullable, so a null value is a valid argument to GetPublishedReports.
    /// </summary>
    public interface IPublishedReportsService
    {
        /// <summary>
        /// check if a report is already published with the current timestamp
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        bool IsReportPublished(ReportEnums.Game type);

        /// <summary>
        /// Get List of published reports
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        List<PublishInfo> GetPublishedReports(RENTELIO.Base.Enums.ClientEnums.Type? type);
    }
}
