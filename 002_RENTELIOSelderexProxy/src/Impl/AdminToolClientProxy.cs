/*
 * Exposes the admin tool operations of a remote service as plain methods. Each one forwards its
 * arguments through the inherited Call helper with a lambda over IAdminToolClientService, at the
 * path returned by Path. Results come back in two shapes. Methods that return ExecutionResult hand
 * the service's result to the caller unchanged. The others read its Value and, for collections,
 * copy it into a new List with ToList. Every call takes the caller's ConnectionContext and passes
 * it through as is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Contracts.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Proxy.Impl
{
  internal class AdminToolClientProxy :
    ProxyBase<IAdminToolClientService, IProxyConfiguration>,
    IAdminToolClientProxy
  {
    /// <summary>
    /// Supplies this proxy's path segment, overriding the one declared by ProxyBase.
    /// </summary>
    protected override string Path()
    {
      return "/AdminToolClient";
    }

    public ExecutionResult<ConnectionContext> RequestGameContext(ConnectionContext context, int gameId, int clientTypeId)
    {
      return Call(x => x.RequestGameContext(context, gameId, clientTypeId));
    }

    public List<Season> GetAllSeasons(ConnectionContext context)
    {
      // Unwraps Value and copies it with ToList, so the caller gets a List of its own rather than
      // the collection type the service returned.
      return Call(x => x.GetAllSeasons(context)).Value.ToList();
    }

    public List<District> GetAllDistricts(ConnectionContext context)
    {
      return Call(x => x.GetAllDistricts(context)).Value.ToList();
    }

    public List<Tournament> GetTournaments(ConnectionContext context, SearchCriteriaTournament sc)
    {
      return Call(x => x.GetTournaments(context, sc)).Value.ToList();
    }

    public List<Group> GetGroups(ConnectionContext context, int tournamentid)
    {
      return Call(x => x.GetGroups(context, tournamentid)).Value.ToList();
    }

    public GameSearchResult SearchGames(ConnectionContext context, GameSearchCriteria sc)
    {
      return Call(x => x.SearchGames(context, sc)).Value;
    }

    public byte[] GetStatEntityXml(ConnectionContext context, int groupid,
      StatEntityEnums.XmlDocumentType type)
    {
      // The enum is turned into its integer id with ToId, since the service method takes the
      // document type as a number; the raw bytes come back unchanged.
      return Call(x => x.GetStatEntityXML(context, groupid, type.ToId())).Value;
    }

    public List<OutputFormat> GetOutputFormats(ConnectionContext context, int groupid)
    {
      return Call(x => x.GetOutputFormats(context, groupid)).Value.ToList();
    }

    public ExecutionResult PublishPDF(ConnectionContext context, int groupId, byte[] data, int formatId)
    {
      // Returns the ExecutionResult itself instead of unwrapping it, leaving success handling to
      // the caller.
      return Call(x => x.PublishPDF(context, groupId, data, formatId));
    }

    public ExecutionResult<byte[]> FetchGamefile(ConnectionContext context, int gameId, int clienttypeid)
    {
      return Call(x => x.FetchGamefile(context, gameId, clienttypeid));
    }

    public ExecutionResult ImportGameFile(ConnectionContext context, int gamenumber, int clienttypeid, byte[] data)
    {
      return Call(x => x.ImportGameFile(context, gamenumber, clienttypeid, data));
    }

    public ExecutionResult UpdateGroups(ConnectionContext context, UpdateGroupsParameters parameters)
    {
      return Call(x => x.UpdateGroups(context, parameters));
    }

    public List<XSLFile> GetXSLFiles(ConnectionContext context)
    {
      return Call(x => x.GetXSLFiles(context)).Value.ToList();
    }

    public ExecutionResult InvalidateXSLFiles(ConnectionContext context, List<int> files)
    {
      return Call(x => x.InvalidateXSLFiles(context, files));
    }

    public ExecutionResult PostGameIds(ConnectionContext context, PostWorkerParamters param)
    {
      return Call(x => x.PostGameIds(context, param));
    }
  }
}
