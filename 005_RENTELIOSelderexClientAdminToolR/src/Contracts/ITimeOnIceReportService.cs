/*
 * Declares one time-on-ice shift report built from separate home and guest XML lists.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Contracts
{
    public interface ITimeOnIceReportService
    {
        ExportContainer GetTOIShiftReport(List<XDocument> homefiles, List<XDocument> guestFiles);
    }
}
