using System.Collections.Generic;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData
{
    /// <summary>
    /// Reads statistics data, export formats and tournament statistics XML, with results for a
    /// group or search returned as raw bytes or format lists.
    /// </summary>
    public interface IStatEntityDataService
    {
        /// <summary>
        /// Returns the raw statistics data of one group as bytes.
        /// </summary>
        byte[] GetStatEntityData(int groupId);

        /// <summary>
        /// Get a list of available formats for export
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        List<OutputFormat> GetOutputFormats(int groupid);

        /// <summary>
        /// Get the data for the xml .. tournamentstatistics..
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        byte[] GetTournamentStatisticsXML(GameSearchCriteria sc);
    }
}
