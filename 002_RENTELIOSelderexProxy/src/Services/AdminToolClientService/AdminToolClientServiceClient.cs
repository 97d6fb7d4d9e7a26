namespace RENTELIO.Selderex.Proxy.Services.AdminToolClientService {
    using RENTELIO.Selderex.Proxy;
    using RENTELIO.Types.Infrastructure.Messages;
    using RENTELIO.Selderex.Server.Types.ClientService;
    using RENTELIO.Selderex.Server.Types.ClientService.Common;
    using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AdminToolClientServiceClient : System.ServiceModel.ClientBase<IAdminToolClientService>, IAdminToolClientService {
        public AdminToolClientServiceClient() {
        }
        
        public AdminToolClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AdminToolClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdminToolClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdminToolClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ExecutionResult<ConnectionContext> RequestGameContext(ConnectionContext context, int gameId, int clientTypeId) {
            return base.Channel.RequestGameContext(context, gameId, clientTypeId);
        }
        
        public ExecutionResult<Season[]> GetAllSeasons(ConnectionContext context) {
            return base.Channel.GetAllSeasons(context);
        }
        
        public ExecutionResult<District[]> GetAllDistricts(ConnectionContext context) {
            return base.Channel.GetAllDistricts(context);
        }
        
        public ExecutionResult<Tournament[]> GetTournaments(ConnectionContext context, SearchCriteriaTournament sc) {
            return base.Channel.GetTournaments(context, sc);
        }
        
        public ExecutionResult<Group[]> GetGroups(ConnectionContext context, int tournamentid) {
            return base.Channel.GetGroups(context, tournamentid);
        }
        
        public ExecutionResult<GameSearchResult> SearchGames(ConnectionContext context, GameSearchCriteria sc) {
            return base.Channel.SearchGames(context, sc);
        }
        
        public ExecutionResult<byte[]> GetStatEntityXML(ConnectionContext context, int entityId, int xmlDocId) {
            return base.Channel.GetStatEntityXML(context, entityId, xmlDocId);
        }
        
        public ExecutionResult<OutputFormat[]> GetOutputFormats(ConnectionContext context, int groupid) {
            return base.Channel.GetOutputFormats(context, groupid);
        }

        public ExecutionResult PublishPDF(ConnectionContext context, int groupId, byte[] data, int formatId) {
            return base.Channel.PublishPDF(context, groupId, data, formatId);
        }

        public ExecutionResult<byte[]> FetchGamefile(ConnectionContext context, int gamenumber, int clienttypeid) {
            return base.Channel.FetchGamefile(context, gamenumber, clienttypeid);
        }
        
        public ExecutionResult ImportGameFile(ConnectionContext context, int gameid, int gamefiletype, byte[] gamefiledata) {
            return base.Channel.ImportGameFile(context, gameid, gamefiletype, gamefiledata);
        }
        
        public ExecutionResult UpdateGroups(ConnectionContext context, UpdateGroupsParameters parameters) {
            return base.Channel.UpdateGroups(context, parameters);
        }

        public ExecutionResult<XSLFile[]> GetXSLFiles(ConnectionContext context) {
            return base.Channel.GetXSLFiles(context);
        }

        public ExecutionResult InvalidateXSLFiles(ConnectionContext context, int[] files) {
            return base.Channel.InvalidateXSLFiles(context, files);
        }

        public ExecutionResult PostGameIds(ConnectionContext context, PostWorkerParamters param) {
            return base.Channel.PostGameIds(context, param);
        }
    }
}
