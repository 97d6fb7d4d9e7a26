namespace RENTELIO.Selderex.Proxy.Services.GameClock {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.GameClock.IGameClockService", CallbackContract=typeof(IGameClockServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IGameClockService {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGameClockService/Subscribe")]
        void Subscribe(int gameid, int clientTypeId, string ipAddress);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGameClockService/Subscribe")]
        System.Threading.Tasks.Task SubscribeAsync(int gameid, int clientTypeId, string ipAddress);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, IsInitiating=false, Action="http://tempuri.org/IGameClockService/UnSubscribe")]
        void UnSubscribe(int gameid, int clientTypeId, string ipAddress);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, IsInitiating=false, Action="http://tempuri.org/IGameClockService/UnSubscribe")]
        System.Threading.Tasks.Task UnSubscribeAsync(int gameid, int clientTypeId, string ipAddress);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IGameClockServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGameClockService/Ping")]
        void Ping(ConnectedComputer[] connectedClients);
    }
}
