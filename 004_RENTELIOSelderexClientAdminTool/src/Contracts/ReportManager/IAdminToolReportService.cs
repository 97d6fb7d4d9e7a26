using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager
{
    /// <summary>
    /// Creates a single report for the given game report type and returns it in an export
    /// container, which per the summary holds a base64 encoded PDF.
    /// </summary>
    public interface IAdminToolReportService
    {
        /// <summary>
        /// Create a base64 encoded PDF report based on the given type..
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        ExportContainer CreateReport(ReportEnums.Game type);

        /// <summary>
        /// The ToI shift Excel of the group's games, from the home and guest ToI files each has.
        /// </summary>
        ExportContainer GetTOIShiftReport(int groupId);
    }
}
