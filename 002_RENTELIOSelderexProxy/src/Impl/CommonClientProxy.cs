/*
 * Wraps the common client service: logging in with an encrypted password, searching and opening
 * games, updating and closing them, publishing reports, fetching logos and sending error logs.
 * Each method routes through the inherited Call helper. Most return the service result's Value
 * directly without copying it. Game file and report bytes are compressed on the client before they
 * are sent, and CloseGame clears the context's Id once its call returns.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using RENTELIO.Base.Constants;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Contracts.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Proxy.Impl
{
  using Impleo.Base.Password;
  internal class CommonClientProxy :
    ProxyBase<ICommonClientService, IProxyConfiguration>,
    ICommonClientProxy
  {
    protected override string Path()
    {
      return "/CommonClient";
    }

    /// <summary>
    /// Overrides the base send timeout with ten minutes (0 hours, 10 minutes, 0 seconds).
    /// </summary>
    protected override TimeSpan SendTimeout => new TimeSpan(0, 10, 0);

    public LoginResult Login(string username, string password, Version clientversion, OperatingSystem osVersion)
    {
      return Call(x =>
      {
        var iv = new byte[0];
        // Generate IV 
        using (var aes = Aes.Create()) { iv = aes.IV; }
        var encryptedPassword = new AesGenerator().Encrypt(password, KeysConstants.Password, iv);
        // An empty encryption result stops the login here with a MessageException, before any
        // request reaches the service; because this runs inside the Call lambda, the exception is
        // raised during Call's invocation.
        if (!encryptedPassword.HasValue())
          throw new MessageException("Invalid password");
        return x.LoginEncrypted(username, encryptedPassword, iv, new ClientVersionInfo()
        {
          ClientVersion = clientversion,
          OSVersion = new OSVersion(osVersion)
        }
        );
      }).Value;
    }

    public void Ping(ConnectionContext context)
    {
      Call(x => x.Ping(context));
    }

    public void Logout(ConnectionContext context)
    {
      Call(x => x.Logout(context));
    }

    public IList<Season> Seasons(ConnectionContext context)
    {
      return Call(x => x.Seasons(context)).Value;
    }

    public IList<Venue> Venues(ConnectionContext context, int seasonid)
    {
      return Call(x => x.Venues(context, seasonid)).Value;
    }

    public GameSearchResult SearchGames(ConnectionContext context, GameSearchCriteria sc)
    {
      return Call(x => x.SearchGames(context, sc)).Value;
    }

    public void BackupGameFile(ConnectionContext context, GameFile gamefile, bool waslocal)
    {
      Call(x => x.BackupGameFile(context, gamefile, waslocal));
    }

    public OpenResult OpenGame(ConnectionContext context, int gameid, ClientEnums.Type type, bool openAsNew)
    {
      return Call(x => x.OpenGame(context, gameid, type, openAsNew)).Value;
    }

    public OpenResult OpenGameNoCreate(ConnectionContext context, int gameid, ClientEnums.Type type)
    {
      return Call(x => x.OpenGameNoCreate(context, gameid, type)).Value;
    }

    public void UpdateGameFile(ConnectionContext context, byte[] gamefiledata, GameClockMessage gameclock)
    {
      // Compression happens before Call, so the service receives only the compressed form of the
      // game file.
      var compresseddata = gamefiledata.Compress();
      Call(x => x.UpdateGameFile(context, compresseddata, gameclock));
    }

    public void CloseGame(ConnectionContext context)
    {
      Call(x => x.CloseGame(context));
      // Clearing the Id after the call stops the context from carrying the closed session's Id; if
      // Call throws, this line is not reached and the Id stays as it was.
      context.Id = string.Empty;
    }

    public void PublishReport(ConnectionContext context, int reporttype, byte[] data)
    {
      var compressed = data.Compress();
      Call(x => x.PublishReport(context, reporttype, compressed));
    }

    public byte[] GetReportLogo(ConnectionContext context, int gameId, int logoTypeId, DateTime? changedAt)
    {
      // changedAt is passed through unchanged, including null; the service method name is plural,
      // but the result is a single byte array.
      return Call(x => x.GetReportLogos(context, gameId, logoTypeId,changedAt)).Value;
    }

    public byte[] GetTournamentLogo(ConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt)
    {
      return Call(x => x.GetTournamentLogos(context, tournamentGroupId, logoTypeId, changedAt)).Value;
    }

    public void LogException(ConnectionContext context, string message, string stacktrace)
    {
      Call(x => x.LogException(context, message, stacktrace));
    }

    public void LogExceptions(ConnectionContext context, List<string> messages)
    {
      Call(x => x.LogExceptions(context, messages));
    }

    public List<PeriodSetup> GetGamePeriodParameters(ConnectionContext context)
    {
      return Call(x => x.GetPeriodSetups(context)).Value;
    }

    public SupportContactInfo GetSupportContactInfo(ConnectionContext context, int tournamentId)
    {
      return Call(x => x.GetSupportContactInfo(context, tournamentId)).Value;
    }
  }
}
