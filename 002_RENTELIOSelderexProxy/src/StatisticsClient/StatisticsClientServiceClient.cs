namespace RENTELIO.Selderex.Proxy.StatisticsClient {
    using RENTELIO.Selderex.Proxy;
    using RENTELIO.Types.Infrastructure.Messages;
    using RENTELIO.Selderex.Server.Types.ClientService;
    using RENTELIO.Selderex.Server.Types.ClientService.Common;
    using RENTELIO.Selderex.Server.Types.ClientService.Statistics;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]

    public partial class StatisticsClientServiceClient : System.ServiceModel.ClientBase<IStatisticsClientService>, IStatisticsClientService {
        public StatisticsClientServiceClient() {
        }
        
        public StatisticsClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StatisticsClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StatisticsClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StatisticsClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ExecutionResult<byte[]> GetTournamentStatisticsXML(ConnectionContext cc, GameSearchCriteria sc) {
            return base.Channel.GetTournamentStatisticsXML(cc, sc);
        }
    }
}
