/*
 * A thin admin-tool service that forwards statistics requests to ServerFunctions. It covers a
 * group's official-statistics XML, tournament statistics XML for a game search, and a group's
 * output formats translated from server data contracts into client types.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Types.DataExport;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Selderex.Server.Types;
using RENTELIO.Selderex.Server.Types.ClientService.Common;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.StatEntityData
{
    internal class StatEntityDataService : AdminToolImplementationBase, IStatEntityDataService
    {
        #region ctor

        public StatEntityDataService() { }

        #endregion ctor

        #region public methods

        public byte[] GetStatEntityData(int groupId)
        {
            // Asks for the OfficialStatistics document type for the given group and returns the
            // bytes as the server delivers them.
            return ServerFunctions.GetOutputXml(groupId, StatEntityEnums.XmlDocumentType.OfficialStatistics);
        }

        public byte[] GetTournamentStatisticsXML(GameSearchCriteria sc)
        {
            return ServerFunctions.GetTournamentStatisticsXML(sc);
        }

        public List<OutputFormat> GetOutputFormats(int groupid)
        {
            // Each server contract is translated one by one, keeping the server's order.
            return ServerFunctions.GetOutputFormats(groupid).Select(x => x.TranslateDataContract()).ToList();
        }

        #endregion public methods

        protected override void performInit() { }
    }
}
