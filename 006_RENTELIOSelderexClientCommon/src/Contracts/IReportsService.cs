/*
 * Looks up reports by type, enum or id, creates ReportData from a Report, then publishes that data
 * as a separate step.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IReportsService
    {
        List<Report> GetAvailableReports(ReportType type);
        Report GetReport(ReportEnums.Game reportEnum);
        Report GetReport(int reportId);
        ReportData CreateReport(Report report);
        void PublishReport(ReportData reportdata);
    }
}
