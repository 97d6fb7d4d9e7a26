namespace RENTELIO.Selderex.Proxy.Services.GameClient {
    using RENTELIO.Selderex.Proxy;
    using RENTELIO.Types.Infrastructure.Messages;
    using System.Collections.Generic;
    using RENTELIO.Selderex.Server.Types.ClientService;
    using RENTELIO.Selderex.Server.Types.ClientService.Game;
    using System.Xml.Linq;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GameClientServiceClient : System.ServiceModel.ClientBase<IGameClientService>, IGameClientService {

        public GameClientServiceClient() {
        }
        
        public GameClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GameClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GameClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GameClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ExecutionResult<List<AvailablePlayer>> GetAvailablePlayers(ConnectionContext context, SearchCriteriaPlayer sc) {
            return base.Channel.GetAvailablePlayers(context, sc);
        }
        
        public ExecutionResult<List<AvailableTeamOfficial>> GetAvailableTeamOfficials(ConnectionContext context, int teamid) {
            return base.Channel.GetAvailableTeamOfficials(context, teamid);
        }
        
        public ExecutionResult<List<AvailableReferee>> SearchReferee(ConnectionContext context, string lastnamesearch, bool includeall) {
            return base.Channel.SearchReferee(context, lastnamesearch, includeall);
        }
        
        public ExecutionResult<List<RENTELIO.Selderex.Server.Types.ClientService.Game.ClubTag>> GetClubTags(ConnectionContext context, int ttgid) {
            return base.Channel.GetClubTags(context, ttgid);
        }
        
        public ExecutionResult<XElement> GetStatsForPlayer(ConnectionContext context, int playerId, int groupId, int tournamentTeamId) {
            return base.Channel.GetStatsForPlayer(context, playerId, groupId, tournamentTeamId);
        }
    }
}
