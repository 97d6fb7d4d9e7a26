namespace RENTELIO.Selderex.Proxy.Services.AdminToolClientService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.AdminToolClientService.IAdminToolClientService")]
    public interface IAdminToolClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/RequestGameContext", ReplyAction="http://tempuri.org/IAdminToolClientService/RequestGameContextResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext> RequestGameContext(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int gameId, int clientTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetAllSeasons", ReplyAction="http://tempuri.org/IAdminToolClientService/GetAllSeasonsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]> GetAllSeasons(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetAllDistricts", ReplyAction="http://tempuri.org/IAdminToolClientService/GetAllDistrictsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]> GetAllDistricts(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetTournaments", ReplyAction="http://tempuri.org/IAdminToolClientService/GetTournamentsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]> GetTournaments(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.ClientService.AdminTool.SearchCriteriaTournament sc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetGroups", ReplyAction="http://tempuri.org/IAdminToolClientService/GetGroupsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]> GetGroups(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int tournamentid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/SearchGames", ReplyAction="http://tempuri.org/IAdminToolClientService/SearchGamesResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult> SearchGames(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchCriteria sc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetStatEntityXML", ReplyAction="http://tempuri.org/IAdminToolClientService/GetStatEntityXMLResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]> GetStatEntityXML(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int entityId, int xmlDocId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetOutputFormats", ReplyAction="http://tempuri.org/IAdminToolClientService/GetOutputFormatsResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]> GetOutputFormats(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int groupid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/PublishPDF", ReplyAction="http://tempuri.org/IAdminToolClientService/PublishPDFResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext>))]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult PublishPDF(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int groupId, byte[] data, int formatId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/FetchGamefile", ReplyAction="http://tempuri.org/IAdminToolClientService/FetchGamefileResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]> FetchGamefile(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int gamenumber, int clienttypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/ImportGameFile", ReplyAction="http://tempuri.org/IAdminToolClientService/ImportGameFileResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext>))]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult ImportGameFile(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int gameid, int gamefiletype, byte[] gamefiledata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/UpdateGroups", ReplyAction="http://tempuri.org/IAdminToolClientService/UpdateGroupsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext>))]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult UpdateGroups(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.ClientService.AdminTool.UpdateGroupsParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/GetXSLFiles", ReplyAction="http://tempuri.org/IAdminToolClientService/GetXSLFilesResponse")]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]> GetXSLFiles(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/InvalidateXSLFiles", ReplyAction="http://tempuri.org/IAdminToolClientService/InvalidateXSLFilesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext>))]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult InvalidateXSLFiles(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, int[] files);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdminToolClientService/PostGameIds", ReplyAction="http://tempuri.org/IAdminToolClientService/PostGameIdsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Season[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.District[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Tournament[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.Group[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.Common.GameSearchResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.AdminTool.XSLFile[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RENTELIO.Types.Infrastructure.Messages.ExecutionResult<RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext>))]
        RENTELIO.Types.Infrastructure.Messages.ExecutionResult PostGameIds(RENTELIO.Selderex.Server.Types.ClientService.ConnectionContext context, RENTELIO.Selderex.Server.Types.ClientService.AdminTool.PostWorkerParamters param);
    }
}
