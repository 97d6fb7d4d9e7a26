namespace RENTELIO.Statistics
{
using System.Collections.Generic;
using global::RENTELIO.Base.Enums;

    using NS = global::RENTELIO.Statistics.SingleGame;

    /// <summary>
    /// Main Factory for creating game statistics objects
    /// This Factory is used in the Statistics handler client connecting to Online Data Service
    /// Creates an object representing a clsGCSingleGame online
    /// </summary>
    public class GameStatisticsFactory
    {
        /// <summary>
        /// This method is called from Statistics Handler when a used is browsing a game. Can be used by other applications too.
        /// Will load one game file and online events for the game handled by the statistics handler and link them in *Display*
        /// Dependencies between different game file types will be linked
        /// To be able to link some things the statistics handler must be running
        /// </summary>
        /// <param name="files">Xml content of the several files for one gameid keyed by ClientEnums.Type</param>
        /// <returns>Returns an object serving game statistics</returns>
        public IGameStatistics Create(IDictionary<ClientEnums.Type, byte[]> files)
        {
            // Raw bytes go straight to the constructor with no checks here; any parsing of the
            // per-type XML happens there, and this overload stays the entry point for callers that
            // hold only file content rather than parsed game file objects.
            return new NS.Statistics.GameStatistics(files);
        }

        /// <summary>
        /// The documented constructor, to be used when statistics calculating app connects to Online Data Server and create new events
        /// Add an event to the game files and use this method to create a new IGameStatistics for further manipulations
        /// </summary>
        /// <param name="gameFiles">Xml content of the several files for one gameid keyed by ClientEnums.Type</param>
        /// <returns>Returns an object serving game statistics</returns>
        public IGameStatistics Create(IDictionary<ClientEnums.Type, NS.Common.GameFileBase> gameFiles) => new NS.Statistics.GameStatistics(gameFiles);

    }
}
