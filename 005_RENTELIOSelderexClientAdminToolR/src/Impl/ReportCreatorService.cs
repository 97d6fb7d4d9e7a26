/*
 * Produces PDF bytes for single-game reports and returns them in an ExecutionResult instead of
 * throwing. Each public method catches any exception, records its message as an error and leaves
 * Value unset. Each method first loads the game's logos through a per-instance cache and puts them
 * into the shared image resolver. It then builds the matching creator from the statistics files
 * and copies the creator's output stream to an array. Missing inputs are reported either by
 * explicit error messages or by the caught exception that a null dereference raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Reports;
using RENTELIO.Reports.FaceOff;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Reports.TimeOnIce;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Statistics.SingleGame.Shots;
using static RENTELIO.Types.Enums.ReportEnums;
using RENTELIO.Types.Infrastructure.Messages;

#nullable disable
namespace RENTELIO.Selderex.Client.AdminTool.Reports.Impl;

internal class ReportCreatorService : IReportCreatorService
{
  private IShotImageResolverFactory _shotImageResolverFactory;
  private ILoginContext _LoginContext;
  private IImageResolver _ImageResolver;
  private IServerFunctions _ServerFunctions;
  /// <summary>
  /// Keyed by game id. Entries are added on first use and never removed, so each game's logos are
  /// fetched once per service instance.
  /// </summary>
  private Dictionary<int, Dictionary<string, byte[]>> _GameReportLogos = new Dictionary<int, Dictionary<string, byte[]>>();

  public ReportCreatorService(
    IShotImageResolverFactory irf,
    IImageResolver ir,
    IServerFunctions serverFunctions,
    ILoginContext lc)
  {
    this._shotImageResolverFactory = irf;
    this._ImageResolver = ir;
    this._ServerFunctions = serverFunctions;
    this._LoginContext = lc;
  }

  /// <summary>
  /// Loads the same five logo types with the same caching as the PDF service's loader, but into
  /// this instance's own dictionary.
  /// </summary>
  private Dictionary<string, byte[]> GetOrLoadLogos(int gameid)
  {
    if (this._GameReportLogos.ContainsKey(gameid))
      return this._GameReportLogos[gameid];
    Dictionary<string, byte[]> reportLogos = new Dictionary<string, byte[]>();
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.TournamentGroup.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetReportLogo(gameid, ReportLogoType.TournamentGroup, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.HomeTeam.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetReportLogo(gameid, ReportLogoType.HomeTeam, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.GuestTeam.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetReportLogo(gameid, ReportLogoType.GuestTeam, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.ReportLogo.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetReportLogo(gameid, ReportLogoType.ReportLogo, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.GoalieHomeTeam.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetReportLogo(gameid, ReportLogoType.GoalieHomeTeam, new DateTime?()));
    this._GameReportLogos.Add(gameid, reportLogos);
    return reportLogos;
  }

  public ExecutionResult<byte[]> CreateGameReport(
    RENTELIO.Statistics.SingleGame.Game.GameFile gamefile,
    RENTELIO.Types.Enums.ReportEnums.Game type,
    DateTime createdAt)
  {
    // A null GameFile or Game also ends up as an error, because the Id lookup sits inside the try.
    // On success the report carries "System" as its label and createdAt as its time.
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      this._ImageResolver.PutAll(this.GetOrLoadLogos(gamefile.Game.Id), true);
      // The creator gets the shared resolver, which holds the logos just loaded.
      ret.Value = new RENTELIO.Reports.ReportCreator.ReportCreator(gamefile.Game, this._ImageResolver).Create(type, "System", new DateTime?(createdAt)).ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }

  public ExecutionResult<byte[]> CreateShotReport(
    RENTELIO.Statistics.SingleGame.Shots.ShotFile HomeFile,
    RENTELIO.Statistics.SingleGame.Shots.ShotFile GuestFile,
    RENTELIO.Statistics.SingleGame.Game.GameFile GameFile,
    RENTELIO.Types.Enums.ReportEnums.Game type,
    DateTime createdAt)
  {
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      this._ImageResolver.PutAll(this.GetOrLoadLogos(GameFile.Game.Id), true);
      // Only the guest file tolerates null here: a null GuestFile passes a null game to the
      // resolver factory and the creator. A null HomeFile throws, and the catch turns that into an
      // error.
      RENTELIO.Statistics.SingleGame.Shots.Domain.Game game = GuestFile?.Game;
      IImageResolver resolver = this._shotImageResolverFactory.Construct(HomeFile.Game, game);
      ret.Value = new ShotReportCreator(HomeFile.Game, game, GameFile.Game, resolver).Create().ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }

  public ExecutionResult<byte[]> CreatePossessionReport(
    RENTELIO.Statistics.SingleGame.FaceOff.FaceOffFile FoFile,
    RENTELIO.Statistics.SingleGame.Shots.ShotFile homefile,
    RENTELIO.Statistics.SingleGame.Shots.ShotFile guestfile,
    RENTELIO.Statistics.SingleGame.Game.GameFile GameFile,
    DateTime createdAt)
  {
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      // Logos are loaded before the shot-file checks, so a rejected request still fills the
      // resolver and the cache.
      this._ImageResolver.PutAll(this.GetOrLoadLogos(GameFile.Game.Id), true);
      if (homefile == null)
      {
        // These explicit messages cover only the shot files. A null FoFile throws at FoFile.Game
        // and is reported through the catch.
        ret.AddError("Cannot create possession report - ShotsFileHome is not loaded");
        return ret;
      }
      if (guestfile == null)
      {
        ret.AddError("Cannot create possession report - ShotsFileGuest is not loaded");
        return ret;
      }
      ret.Value = new PossessionReportCreator(FoFile.Game, GameFile.Game, homefile.Game, guestfile.Game, this._ImageResolver).Create().ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }

  public ExecutionResult<byte[]> CreateFOChartReport(
    RENTELIO.Statistics.SingleGame.FaceOff.FaceOffFile FoFile,
    RENTELIO.Statistics.SingleGame.Game.GameFile GameFile,
    DateTime createdAt)
  {
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      this._ImageResolver.PutAll(this.GetOrLoadLogos(GameFile.Game.Id), true);
      // As in CreateGameReport, the chart creator gets the shared resolver.
      ret.Value = new FaceOffChartCreator(FoFile.Game, GameFile.Game, this._ImageResolver).CreateData().ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }

  public ExecutionResult<byte[]> CreateTimeOnIceReport(
    RENTELIO.Statistics.SingleGame.ToI.ToIFile HomeFile,
    RENTELIO.Statistics.SingleGame.ToI.ToIFile GuestFile,
    RENTELIO.Statistics.SingleGame.Game.GameFile GameFile,
    DateTime createdAt)
  {
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      this._ImageResolver.PutAll(this.GetOrLoadLogos(GameFile.Game.Id), true);
      // Neither ToI file is checked, so a missing one shows up as the caught exception's message.
      ret.Value = new TimeOnIceReportCreator(GameFile.Game, HomeFile.Game, GuestFile.Game, this._ImageResolver).Create().ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }

  public ExecutionResult<byte[]> CreateMediaReport(
    RENTELIO.Types.Enums.ReportEnums.Game reportType,
    RENTELIO.Statistics.SingleGame.Game.GameFile GameFile,
    RENTELIO.Statistics.SingleGame.FaceOff.FaceOffFile FoFile,
    RENTELIO.Statistics.SingleGame.Shots.ShotFile homefile,
    RENTELIO.Statistics.SingleGame.Shots.ShotFile guestfile,
    RENTELIO.Statistics.SingleGame.ToI.ToIFile toiHome,
    RENTELIO.Statistics.SingleGame.ToI.ToIFile toiGuest)
  {
    ExecutionResult<byte[]> ret = new ExecutionResult<byte[]>();
    try
    {
      this._ImageResolver.PutAll(this.GetOrLoadLogos(GameFile.Game.Id), true);
      // Unlike the other methods, every extra file is optional here. A null face-off file is
      // skipped, and null shot or ToI games are passed on as null.
      RENTELIO.Reports.ReportCreator.ReportCreator reportCreator = new RENTELIO.Reports.ReportCreator.ReportCreator(GameFile.Game, this._ImageResolver);
      if (FoFile != null)
        reportCreator.SetFaceOffFile(FoFile.Game);
      reportCreator.SetShotsFiles(homefile != null ? homefile.Game : null, guestfile != null ? guestfile.Game : null);
      reportCreator.SetToIFiles(toiHome != null ? toiHome.Game : null, toiGuest != null ? toiGuest.Game : null);
      // The report is stamped with the logged-in user's display name and the current local time,
      // not with a time the caller supplies.
      ret.Value = reportCreator.Create(reportType, this._LoginContext.User.DisplayName, new DateTime?(DateTime.Now)).ToArray();
      return ret;
    }
    catch (Exception ex)
    {
      ret.AddError(ex.Message);
      return ret;
    }
  }
}
