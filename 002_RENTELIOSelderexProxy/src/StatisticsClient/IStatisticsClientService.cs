namespace RENTELIO.Selderex.Proxy.StatisticsClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="StatisticsClient.IStatisticsClientService")]
    public interface IStatisticsClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatisticsClientService/GetTournamentStatisticsXML", ReplyAction="http://tempuri.org/IStatisticsClientService/GetTournamentStatisticsXMLResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]> GetTournamentStatisticsXML(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext cc, RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc);
    }
}
