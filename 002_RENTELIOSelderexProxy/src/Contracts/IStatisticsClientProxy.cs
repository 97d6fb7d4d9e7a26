/*
 * Declares statistics exports that return raw byte arrays, either filtered by GameSearchCriteria
 * or for a single group.
 */
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface IStatisticsClientProxy
    {
        byte[] GetTournamentStatisticsXML( ConnectionContext context, GameSearchCriteria sc );

        byte[] GetOverviewXML( ConnectionContext context, GameSearchCriteria sc );

        byte[] GetAnalysisReport( ConnectionContext context, int groupId );
    }
}
