namespace RENTELIO.Selderex.Proxy.Services.GameClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.GameClient.IGameClientService")]
    internal interface IGameClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGameClientService/GetAvailablePlayers", ReplyAction="http://tempuri.org/IGameClientService/GetAvailablePlayersResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<System.Collections.Generic.List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailablePlayer>> GetAvailablePlayers(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.ClientService.Game.SearchCriteriaPlayer sc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGameClientService/GetAvailableTeamOfficials", ReplyAction="http://tempuri.org/IGameClientService/GetAvailableTeamOfficialsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<System.Collections.Generic.List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableTeamOfficial>> GetAvailableTeamOfficials(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int teamid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGameClientService/SearchReferee", ReplyAction="http://tempuri.org/IGameClientService/SearchRefereeResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<System.Collections.Generic.List<RENTELIO.Selderex.Server.Types.ClientService.Game.AvailableReferee>> SearchReferee(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, string lastnamesearch, bool includeall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGameClientService/GetClubTags", ReplyAction="http://tempuri.org/IGameClientService/GetClubTagsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<System.Collections.Generic.List<RENTELIO.Selderex.Server.Types.ClientService.Game.ClubTag>> GetClubTags(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int ttgid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGameClientService/GetStatsForPlayer", ReplyAction="http://tempuri.org/IGameClientService/GetStatsForPlayerResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<System.Xml.Linq.XElement> GetStatsForPlayer(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int playerId, int groupId, int tournamentTeamId);
    }
}
