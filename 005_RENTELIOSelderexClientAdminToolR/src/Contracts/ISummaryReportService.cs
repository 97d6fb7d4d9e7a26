/*
 * Declares goal summaries over several parsed game XML documents, exported either as a
 * shot-summary view or as Excel.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Contracts
{
    public interface ISummaryReportService
    {
        ExportContainer GoalSummary(List<XDocument> games, ShotSummaryType stype, bool includeENG);
        ExportContainer GoalSummaryExcel(List<XDocument> games);
    }
}
