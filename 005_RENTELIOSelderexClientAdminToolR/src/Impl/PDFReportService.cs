/*
 * Turns game statistics files or an XML document into PDF bytes wrapped in an ExportContainer.
 * Logos are fetched from the server per game id or tournament group id and cached in two
 * dictionaries for the lifetime of the service. They are pushed into the shared image resolver
 * before any report creator or preparation script runs. The XML path builds one DevExpress report
 * per requested output format, fills each from a DataSet read from the document and joins their
 * pages into one PDF. The game paths hand the statistics to a dedicated creator and wrap the
 * stream it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DevExpress.XtraReports.UI;
using static RENTELIO.Base.Enums.OutputEnums.OutputFormatEnums;
using XmlDocumentType = RENTELIO.Base.Enums.StatEntityEnums.XmlDocumentType;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using ReportManager = RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Reports;
using RENTELIO.Reports.AdminTool;
using RENTELIO.Reports.FaceOff;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Reports.TimeOnIce;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using static RENTELIO.Types.Enums.ReportEnums;
using RENTELIO.Types.Infrastructure.Messages;

#nullable disable
namespace RENTELIO.Selderex.Client.AdminTool.Reports.Impl;

internal class PDFReportService : IPDFReportService
{
  private Func<ReportFactory> _reportFactory;
  private IShotImageResolverFactory _imageResolverFactory;
  private IImageResolver _imageResolver;
  private IServerFunctions _ServerFunctions;
  /// <summary>
  /// Keyed by game id. Once an entry is added, every later call for that id returns it, so this
  /// instance does not refetch logos that change on the server after the first load.
  /// </summary>
  private Dictionary<int, Dictionary<string, byte[]>> _GameReportLogos = new Dictionary<int, Dictionary<string, byte[]>>();
  /// <summary>
  /// Keyed by tournament group id and cached the same way as the game logos: nothing here removes
  /// or replaces an entry.
  /// </summary>
  private Dictionary<int, Dictionary<string, byte[]>> _TournamentGroupReportLogos = new Dictionary<int, Dictionary<string, byte[]>>();

  public PDFReportService(
    Func<ReportFactory> fcc,
    IShotImageResolverFactory srf,
    IImageResolver ir,
    IServerFunctions _serverFunctions)
  {
    this._reportFactory = fcc;
    this._imageResolverFactory = srf;
    this._imageResolver = ir;
    this._ServerFunctions = _serverFunctions;
  }

  /// <summary>
  /// Makes one server call per logo type, five in all, on the first request for a game id. Each
  /// result is stored under the description text of its ReportLogoType, and the same dictionary
  /// instance is returned on later calls.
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

  /// <summary>
  /// Works like GetOrLoadLogos, but for a tournament group: it asks GetTournamentGroupLogo for only
  /// the three types TournamentGroup, HomeTeam and GuestTeam.
  /// </summary>
  private Dictionary<string, byte[]> GetOrLoadTournamentLogos(int tgId)
  {
    if (this._TournamentGroupReportLogos.ContainsKey(tgId))
      return this._TournamentGroupReportLogos[tgId];
    Dictionary<string, byte[]> reportLogos = new Dictionary<string, byte[]>();
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.TournamentGroup.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetTournamentGroupLogo(tgId, ReportLogoType.TournamentGroup, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.HomeTeam.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetTournamentGroupLogo(tgId, ReportLogoType.HomeTeam, new DateTime?()));
    reportLogos.AddIfNotNull<string, byte[]>(ReportLogoType.GuestTeam.ToEnumDescription<ReportLogoType>(), this._ServerFunctions.GetTournamentGroupLogo(tgId, ReportLogoType.GuestTeam, new DateTime?()));
    this._TournamentGroupReportLogos.Add(tgId, reportLogos);
    return reportLogos;
  }

  public ExportContainer CreateReport(
    int tgId,
    List<AdminToolOutputFormatEnum> outputFormats,
    byte[] xmlDoc,
    XmlDocumentType type)
  {
    List<XtraReport> reports = new List<XtraReport>();
    // The factory delegate is invoked on every call, so each export uses whatever ReportFactory it
    // returns at that moment.
    ReportFactory reportFactory = this._reportFactory();
    // Runs on the caller's list before the loop. The remaining formats are processed in list
    // order, which becomes the page order of the merged PDF.
    outputFormats.RemoveDuplicateReports();
    foreach (AdminToolOutputFormatEnum outputFormat in outputFormats)
    {
      XtraReport reportService = reportFactory.CreateReport(outputFormat);
      // A format the factory returns null for adds no pages. If every format yields null, the
      // merged report has no pages.
      if (reportService != null)
        reports.Add(reportService);
    }
    // The bytes must form a complete XML document. XDocument.Load throws on malformed input, and
    // nothing in this method catches the exception.
    DataSet dataSet = this.LoadXmlDataSet(type, XDocument.Load((Stream) new MemoryStream(xmlDoc)));
    XtraReport currentReport = this.CreateReport(tgId, reports, dataSet);
    MemoryStream memoryStream = new MemoryStream();
    currentReport.ExportToPdf((Stream) memoryStream, (DevExpress.XtraPrinting.PdfExportOptions) null);
    ExportContainer exportContainer = new ExportContainer();
    exportContainer.Data = memoryStream.ToArray();
    exportContainer.Format = ExportFormat.PDF;
    // The name is fixed here, whereas the game overloads name the file after the report.
    exportContainer.Filename = "Preview.pdf";
    return exportContainer;
  }

  public ExportContainer CreateReport(
    ReportManager.Report report,
    RENTELIO.Statistics.SingleGame.Game.GameFile gf)
  {
    // A missing game file yields null rather than an exception, unlike the overloads below, so
    // callers must check the result.
    if (gf == null)
      return (ExportContainer) null;
    this._imageResolver.PutAll(this.GetOrLoadLogos(gf.Game.Id), true);
    // "AdminTool" is the creator label passed here; ReportCreatorService passes "System" or the
    // user's display name in the same position.
    return this.ToContainer(new RENTELIO.Reports.ReportCreator.ReportCreator(gf.Game, this._imageResolver).Create(report.Enum, "AdminTool"), report);
  }

  public ExportContainer CreateReport(
    ReportManager.Report report,
    GameFile gf,
    ShotFile home,
    ShotFile guest)
  {
    // Both shot files are checked before any logo is loaded, so a rejected call leaves the shared
    // resolver and the logo cache untouched.
    if (home == null || guest == null)
      throw new MessageException("Shotfiles are missing");
    // Logos go into the shared resolver first: the factory adds the rink and goal images to that
    // same instance, which clearing would drop.
    this._imageResolver.PutAll(this.GetOrLoadLogos(gf.Game.Id), true);
    // The shot report creator receives this resolver, built from the two shot games, and not the
    // shared one.
    IImageResolver imageResolver = this._imageResolverFactory.Construct(home.Game, guest.Game);
    ShotReportCreator shotReportCreator = new ShotReportCreator(home.Game, guest.Game, gf.Game, imageResolver);
    return this.ToContainer(shotReportCreator.Create(), report);
  }

  public ExportContainer CreateReport(
    ReportManager.Report report,
    GameFile gf,
    FaceOffFile fo,
    ShotFile home,
    ShotFile guest)
  {
    if (fo == null)
      throw new MessageException("Faceoffile is missing");
    // Logos are loaded before the shot-file check below, so a possession request that fails there
    // has still filled the resolver and the cache.
    this._imageResolver.PutAll(this.GetOrLoadLogos(gf.Game.Id), true);
    // Only PossessionSummary uses the shot files. Every other report enum falls through to the
    // face-off chart, which ignores home and guest, so they may be null on that path.
    if (report.Enum == RENTELIO.Types.Enums.ReportEnums.Game.PossessionSummary)
    {
      if (home == null || guest == null)
        throw new MessageException("Shotfiles are missing");
      PossessionReportCreator possessionReportCreator = new PossessionReportCreator(fo.Game, gf.Game, home.Game, guest.Game, this._imageResolver);
      return this.ToContainer(possessionReportCreator.Create(), report);
    }
    FaceOffChartCreator faceOffChartCreator = new FaceOffChartCreator(fo.Game, gf.Game, this._imageResolver);
    return this.ToContainer(faceOffChartCreator.CreateData(), report);
  }

  public ExportContainer CreateReport(
    ReportManager.Report report,
    RENTELIO.Statistics.SingleGame.Game.GameFile gf,
    RENTELIO.Statistics.SingleGame.ToI.ToIFile home,
    RENTELIO.Statistics.SingleGame.ToI.ToIFile guest)
  {
    // Unlike the shot checks above, this check runs before gf is touched, so a missing ToI file
    // throws before any logo is loaded.
    if (home == null || guest == null)
      throw new MessageException("Toifiles are missing");
    this._imageResolver.PutAll(this.GetOrLoadLogos(gf.Game.Id), true);
    TimeOnIceReportCreator onIceReportCreator = new TimeOnIceReportCreator(gf.Game, home.Game, guest.Game, this._imageResolver);
    return this.ToContainer(onIceReportCreator.Create(), report);
  }

  /// <summary>
  /// MemoryStream.ToArray copies the whole buffer whatever the stream's position is, so creators
  /// need not rewind. Example: a report named "Possession" gives "Possession.pdf".
  /// </summary>
  private ExportContainer ToContainer(MemoryStream stream, ReportManager.Report report)
  {
    ExportContainer exportContainer = new ExportContainer();
    exportContainer.Data = stream.ToArray();
    exportContainer.Format = ExportFormat.PDF;
    exportContainer.Filename = $"{report.Name}.pdf";
    return exportContainer;
  }

  private XtraReport CreateReport(
    int tgid,
    List<XtraReport> reports,
    DataSet data)
  {
    XtraReport mainReport = new XtraReport();
    // Tournament logos must be in the resolver before the loop, because each AddReport hands that
    // resolver to the preparation script.
    this._imageResolver.PutAll(this.GetOrLoadTournamentLogos(tgid), true);
    foreach (XtraReport currentReport in reports)
      this.AddReport(mainReport, currentReport, data);
    return mainReport;
  }

  private void AddReport(XtraReport mainReport, XtraReport currentReport, DataSet data)
  {
    // The script gets the same DataSet and resolver for every report, and it runs before
    // CreateDocument so that the pages generated reflect what it set up.
    new PrepareReportScript().Run(currentReport, data, this._imageResolver);
    currentReport.CreateDocument();
    // Pages is filled only after CreateDocument has generated the document. The pages are appended
    // after those of earlier reports, which keeps the format order.
    mainReport.Pages.AddRange((IEnumerable) currentReport.Pages);
  }

  private DataSet LoadXmlDataSet(XmlDocumentType doctype, XDocument doc)
  {
    switch (doctype)
    {
      case XmlDocumentType.TeamRosters:
        // Only rosters are edited, so they are loaded into a mutable XElement; every other type is
        // read unchanged by GetDataSet.
        XElement xelement = XElement.Load(doc.CreateReader());
        if (doctype == XmlDocumentType.TeamRosters)
        {
          // Empty Mail elements under each venue contact are removed. ToList takes a snapshot
          // first, so Remove does not disturb the enumeration that is still running.
          foreach (XElement item in xelement.Element((XName) "Codes").Element((XName) "Venues").Elements((XName) "Venue").Elements((XName) "Contact"))
          {
            foreach (XElement element in item.Elements((XName) "Mail").ToList())
            {
              if (element.Value.Length == 0)
                element.Remove();
            }
          }
          // DataSet.ReadXml infers one table per element name, so the team's venue elements get a
          // Team prefix to keep them apart from Codes/Venues/Venue. For example, a Venue child of
          // TeamVenues becomes TeamVenue, TeamVenues becomes TeamTeamVenues, and Default/Venue
          // becomes TeamVenue. If Codes, Teams, TeamVenues or Default/Venue is missing, Element
          // returns null and the next access throws NullReferenceException.
          foreach (XElement element1 in xelement.Element((XName) "Codes").Element((XName) "Teams").Elements((XName) "Team"))
          {
            foreach (XElement element2 in element1.Element((XName) "TeamVenues").Elements())
              element2.Name = (XName) $"Team{element2.Name}";
            XElement name1 = element1.Element((XName) "TeamVenues");
            XName xname1 = (XName) $"Team{name1.Name}";
            name1.Name = xname1;
            XElement name2 = element1.Element((XName) "Default").Element((XName) "Venue");
            XName xname2 = (XName) $"Team{name2.Name}";
            name2.Name = xname2;
          }
        }
        DataSet dataSet1 = new DataSet();
        dataSet1.ReadXml(xelement.CreateReader());
        return dataSet1;
      default:
        return this.GetDataSet(doc);
    }
  }

  private DataSet GetDataSet(XDocument doc)
  {
    XmlReader reader = doc.CreateReader();
    DataSet dataSet = new DataSet();
    dataSet.ReadXml(reader);
    return dataSet;
  }
}
