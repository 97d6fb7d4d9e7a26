namespace RENTELIO.Selderex.Proxy.Services.Info {
    using RENTELIO.Selderex.Proxy;
    using RENTELIO.Types.Infrastructure.Messages;
    using RENTELIO.Selderex.Server.Types.ClientService;
    using RENTELIO.Selderex.Server.Types.InfoService;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]

    internal partial class InfoServiceClient : System.ServiceModel.DuplexClientBase<IInfoService>, IInfoService {
        
        public InfoServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        // The WCF client of .NET reads no endpoint configuration, so DuplexClientBase offers no
        // constructors by configuration name there; the proxies use the binding and address one.
#if NETFRAMEWORK
        public InfoServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public InfoServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public InfoServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
#endif
        
        public InfoServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public void Join(ConnectionContext context, int gameid, string name, int clientTypeId) {
            base.Channel.Join(context, gameid, name, clientTypeId);
        }
        
        public void Leave(ConnectionContext context, bool sayGoodbye) {
            base.Channel.Leave(context, sayGoodbye);
        }
        
        public void Say(ConnectionContext context, ChatMessage msg) {
            base.Channel.Say(context, msg);
        }
        
        public void Hello(ConnectionContext context, int gameid) {
            base.Channel.Hello(context, gameid);
        }
    }
}
