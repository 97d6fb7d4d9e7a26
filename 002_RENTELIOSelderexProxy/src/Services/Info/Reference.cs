namespace RENTELIO.Selderex.Proxy.Services.Info {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.Info.IInfoService", CallbackContract=typeof(IInfoServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    internal interface IInfoService {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/Join")]
        void Join(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int gameid, string name, int clientTypeId);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, IsInitiating=false, Action="http://tempuri.org/IInfoService/Leave")]
        void Leave(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, bool sayGoodbye);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsInitiating=false, Action="http://tempuri.org/IInfoService/Say")]
        void Say(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.InfoService.ChatMessage msg);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsInitiating=false, Action="http://tempuri.org/IInfoService/Hello")]
        void Hello(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int gameid);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface IInfoServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/Ping")]
        void Ping(System.Collections.Generic.List<RENTELIO.Base.Enums.ClientEnums.Type> connectedclients);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/ReceiveChat")]
        void ReceiveChat(System.Collections.Generic.List<RENTELIO.Selderex.Server.Types.InfoService.ChatMessage> msg);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/ReceiveEventFile")]
        void ReceiveEventFile(RENTELIO.Selderex.Server.Types.InfoService.EventFileMessage msg);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/QuitClient")]
        void QuitClient();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IInfoService/ReceiveRosterUpdate")]
        void ReceiveRosterUpdate(RENTELIO.Selderex.Server.Types.InfoService.TeamRosterMessage msg);
    }
}
