/*
 * Offers statistics operations that each return a byte array wrapped in ExecutionResult. Two build
 * tournament statistics and an overview from a ConnectionContext and GameSearchCriteria, and the
 * third builds an analysis report for a group id.
 */
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Server.Contracts.StatisticsService
{
    [ServiceContract]
    public interface IStatisticsClientService
    {
        [OperationContract]
        ExecutionResult<byte[]> GetTournamentStatisticsXML(ConnectionContext cc, GameSearchCriteria sc);

        [OperationContract]
        ExecutionResult<byte[]> GetOverviewXML(ConnectionContext cc, GameSearchCriteria sc);

        [OperationContract]
        ExecutionResult<byte[]> GetAnalysisReport(ConnectionContext context, int groupId);
    }
}
