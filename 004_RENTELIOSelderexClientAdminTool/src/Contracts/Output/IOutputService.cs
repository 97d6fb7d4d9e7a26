using System.Collections.Generic;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Format = RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat.OutputFormat;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Output
{
    /// <summary>
    /// Builds export containers for a group in one or more output formats and publishes generated
    /// packages back to the server. ClearCache exists because cached output depends on the XSL
    /// transformations, so it has to be called once templates change.
    /// </summary>
    public interface IOutputService
    {
        /// <summary>
        /// Get the requested output stage for the group and format
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        ExportContainer GetOutput(int groupid, RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat.OutputFormat format);

        /// <summary>
        /// Get a list of 
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="formats"></param>
        /// <returns></returns>
        ExportContainer GetPartialOutputByGroup(GameSearchCriteria sc, List<Format> formats);

        /// <summary>
        /// Get the Excel package for the group
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="formats"></param>
        /// <returns></returns>        
        ExportContainer GetOutputByGroup(int groupid, List<Format> formats);

        /// <summary>
        /// Get the excel package for the analysis report
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        ExportContainer GetAnalysisReport(int groupId, string groupName);

        /// <summary>
        /// Publish a generated package for the formatr at the server
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="data"></param>
        /// <param name="format"></param>
        void PublishPDF(int groupId, byte[] data, Format format);

        /// <summary>
        /// Clear the local cache due to new XSL transformations.
        /// </summary>
        void ClearCache();
    }
}
