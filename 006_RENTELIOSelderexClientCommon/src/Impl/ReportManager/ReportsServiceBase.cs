/*
 * Builds the fixed catalogue of game reports that the client offers, then renders, saves, opens
 * and uploads them. Rendering, logos, game-file logging and the server's report list come from
 * derived classes. Dependency injection calls SetServices, which stores the services and runs
 * performInit, so the catalogue exists only after injection. CreateReport renders a report into
 * memory, writes it to a timestamped PDF under the temp directory and opens it. PublishReport
 * uploads the bytes under a status-service display with a size-based time estimate, then logs the
 * event. The logo helpers fetch club and tournament logos from the server, cache them locally and
 * fall back to the cached copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Reports;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using static RENTELIO.Types.Enums.ReportEnums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Client.Common.Impl.ReportManager
{
    using Game = RENTELIO.Types.Enums.ReportEnums.Game;


    /// <summary>
    /// Base service for report-handling in the client.
    /// </summary>
    public abstract class ReportsServiceBase : ServiceLayerBase, IReportsService
    {
        #region Statics

        /// <summary>
        /// Subfolder of the user's temp directory that receives the generated report files.
        /// </summary>
        protected const string DirectoryName = "ObvolinIT";
        /// <summary>
        /// Assumed upload rate in kilobits per second. It is used for the transfer-time estimate
        /// and is also passed to the status service when publishing.
        /// </summary>
        protected const int MinUploadkbPerSec = 100;

        #endregion


        #region Member Variables

        protected IStatusService _StatusService;
        protected IImageResolver _ImageResolver;
        private IServerFunctions _ServerFunctions;
        protected ILocalImageService _LocalImageService;
        private ILocalGameFileBase _LocalGameFileBase;
        /// <summary>
        /// Built once by createReports. The Ids run from 1 to 15 in creation order.
        /// </summary>
        private List<Report> _AllReports;
        #endregion


        #region Constructor

        public ReportsServiceBase() {}

        // ReSharper disable UnusedMember.Global
        [Unity.InjectionMethod]
        public void SetServices(
            IInfoClient iic,
            IStatusService sts,
            IImageResolver imageresolver,
            IServerFunctions serverfunctions,
            ILocalImageService lims
        )
        {
            _InfoClient = iic;
            _StatusService = sts;
            _ImageResolver = imageresolver;
            _ServerFunctions = serverfunctions;
            _LocalImageService = lims;
            // Must come last, because GetLogos receives _ServerFunctions and the logos go to
            // _ImageResolver, both assigned just above.
            performInit();

        }
        // ReSharper restore UnusedMember.Global

        #endregion

        #region Abstract Methods/Extension Points

        /// <summary>
        /// Creates the specified report as a memory stream
        /// Make sure to dispose of the stream at the appropriate time.
        /// </summary>
        protected abstract MemoryStream CreateReportMS(Report report, DateTime createdAt);


        /// <summary>
        /// Get a dictionary of file name/binary logo data pairs to resolve images in reports.
        /// </summary>
        /// <returns>The logos.</returns>
        protected abstract Dictionary<string, Byte[]> GetLogos(IServerFunctions x);


        protected abstract void WriteGameFileEvent(ReportData reportdata);

        /// <summary>
        /// Called once per report group while the catalogue is built. Its HasReport answers set
        /// each report's CanPublish.
        /// </summary>
        protected abstract GameReports GetReports();
        #endregion


        #region Private Methods

        private void performInit()
        {
            createReports();
            var logos = GetLogos(_ServerFunctions);
            // A null dictionary from the derived class simply registers no logos.
            if (logos != null)
                _ImageResolver.PutAll(logos, true);
        }

        /// <summary>
        /// Create the reports that can be used. If for some reason the hard-coded stuff becomes unfeasible, we will have
        /// to change this so that it's dynamic.
        /// </summary>
        private void createReports()
        {
            // Each add method takes the next free Id and returns the one after its last report, so
            // the Ids depend on this call order. Game reports get 1 to 11, the shot chart 12,
            // possession and the faceoff chart 13 and 14, and time on ice 15.
            _AllReports = new List<Report>();
            int id = 1;
            id = addGameReports(id);
            id = addShotReports(id);
            id = addFaceOffReports(id);
            id = addTimeOnIceReports(id);
        }


        private int addGameReports(int id)
        {
            var gr = GetReports();
            // The == true and != false forms differ only when HasReport yields null. In that case
            // == true makes the report unpublishable, while != false makes it publishable.
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Prel. Team Roster",
                    CanPublish = gr.HasReport(Game.Report_preliminaryTeamRoster) == true,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_preliminaryTeamRoster,
                }
            );

            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Off. Team Roster",
                    CanPublish = gr.HasReport(Game.Report_officialTeamRoster) != false,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_officialTeamRoster
                }
            );

            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Line Ups",
                    CanPublish = gr.HasReport(Game.Report_startingLineUps) != false,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_startingLineUps
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Media Line Up",
                    CanPublish = gr.HasReport(Game.Report_TVLineUp) != false,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_TVLineUp
                }
            );


            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Empty Game Sheet",
                    CanPublish = gr.HasReport(Game.Report_preliminaryGameSheet) == true,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_preliminaryGameSheet
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Shot Sheet",
                    CanPublish = gr.HasReport(Game.Report_shotStatistics) == true,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_shotStatistics,
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Faceoff Sheet",
                    CanPublish = gr.HasReport(Game.Report_faceoffStatistics) == true,
                    Type = ReportType.BeforeGame,
                    Enum = Game.Report_faceoffStatistics
                }
            );


            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Player Summary",
                    CanPublish = gr.HasReport(Game.Report_playerStatistics) != false,
                    Type = ReportType.DuringGame,
                    Enum = Game.Report_playerStatistics
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Off. Game Report",
                    CanPublish = gr.HasReport(Game.Report_officialGameReport) != false,
                    Type = ReportType.DuringGame,
                    Enum = Game.Report_officialGameReport
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Media Game Summary",
                    CanPublish = gr.HasReport(Game.Report_TVGameSummary) != false,
                    Type = ReportType.DuringGame,
                    Enum = Game.Report_TVGameSummary
                }
            );
            _AllReports.Add(
                new Report
                {
                    Id = id++,
                    Name = "Off. Game Sheet",
                    CanPublish = gr.HasReport(Game.Report_officialGameSheet) != false,
                    Type = ReportType.AfterGame,
                    Enum = Game.Report_officialGameSheet
                }
            );

            // Eleven reports added from an incoming Id of 1 leave id at 12 for addShotReports.
            return id;
        }


        private int addShotReports(int id)
        {
            var gr = GetReports();
            _AllReports.Add(new Report
            {
                Id = id++,
                Name = "Shot Chart",
                Type = ReportType.Shots,
                CanPublish = gr.HasReport(Game.Report_playerShotStatistics) != false,
                Enum = Game.Report_playerShotStatistics
            });

            return id;
        }


        private int addFaceOffReports(int id)
        {
            var gr = GetReports();
            _AllReports.Add(new Report
            {
                Id = id++,
                Name = "Possession Report",
                Type = ReportType.Possession,
                CanPublish = gr.HasReport(Game.Report_Possession) != false,
                Enum = Game.Report_Possession
            });
            _AllReports.Add(new Report
            {
                Id = id++,
                Name = "FaceOff Chart",
                Type = ReportType.FaceOff,
                CanPublish = gr.HasReport(Game.Report_faceoffChart) != false,
                Enum = Game.Report_faceoffChart
            });

            return id;
        }


        private int addTimeOnIceReports(int id)
        {
            var gr = GetReports();
            _AllReports.Add(new Report
            {
                Id = id++,
                Name = "Time On Ice Summary",
                Type = ReportType.TimeOnIce,
                CanPublish = gr.HasReport(Game.Report_TimeOnIce) != false,
                Enum = Game.Report_TimeOnIce
            });

            return id;
        }


        /// <summary>
        /// Passes the cached club image's timestamp to the server, or null when there is no clubId
        /// or no cached image.
        /// </summary>
        protected Byte [] GetGameLogo(int gameId, int? clubId, ReportLogoType type)
        {
            Tuple<DateTime, Byte []> lclImage = null;
            Byte [] logo = null;
            try
            {
                if (clubId.HasValue)
                    lclImage = _LocalImageService.GetClubImage(clubId.Value);

                logo = _ServerFunctions.GetReportLogo(gameId, type, lclImage == null ? (DateTime?) null : lclImage.Item1);
                // An empty array is treated as no logo.
                if (logo != null && logo.Length > 0) 
                    logo = logo; 
                else
                    logo = null;

                // A fresh logo replaces the cached copy only when a clubId keys it. With no fresh
                // logo, the cached bytes are returned, and null when there is neither.
                if (logo != null && clubId.HasValue)
                    _LocalImageService.SaveClubImage(clubId.Value, logo);
                else if (lclImage != null) // no new image - reuse local
                    logo = lclImage.Item2;

                return logo;
            }
            catch (Exception)
            {
                return lclImage == null ? null : lclImage.Item2;
            }
        }


        /// <summary>
        /// Follows the same flow as GetGameLogo, keyed by tournament group and logo type. Here the
        /// cache lookup has no optional key to skip it.
        /// </summary>
        protected Byte [] GetTournamentLogo(int tgId, ReportLogoType type)
        {
            Tuple<DateTime, Byte []> lclImage = null;
            try
            {
                Byte [] logo = null;
                lclImage = _LocalImageService.GetTournamentImage(tgId, type);
                logo = _ServerFunctions.GetTournamentGroupLogo(tgId, type, lclImage == null ? (DateTime?) null : lclImage.Item1);
                if (logo != null && logo.Length > 0)
                    logo = logo;
                else
                    logo = null;
      
                if (logo != null)
                    _LocalImageService.SaveTournamentImage(tgId, logo, type);
                else if (lclImage != null) // no new image - reuse local
                    logo = lclImage.Item2;

                return logo;
            }
            catch (Exception)
            {
                return lclImage == null ? null : lclImage.Item2;
            }
        }


        private string GetReportPath(Game renum)
        {
            // Creates the folder on demand.
            string path = Path.Combine(Path.GetTempPath(), ReportsServiceBase.DirectoryName);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // The name is the lowercased enum name followed by a yyyyMMddHHmmss local timestamp.
            // Two reports of the same kind created within one second therefore get the same path,
            // and the second replaces the first through FileMode.Create.
            string filename = String.Format("{0}{1}.pdf", renum.ToString().ToLower(), DateTime.Now.ToString("yyyyMMddHHmmss"));
            return Path.Combine(path, filename);
        }

        protected int GetFileTransferTime(Byte[] fileData)
        {
            // Binary file constant (MinUploadkbPerSec * 1000) / 8
            int fileSize = fileData.Length;
            // Integer division truncates: a 1,000,000-byte file gives 80 seconds, and anything
            // under 12,500 bytes gives 0.
            int transferSpeed = 12500;
            int byteseconds = fileSize / transferSpeed;
            return byteseconds;
        }


        #endregion

        #region Public Methods

        #region Reports
        public List<Report> GetAvailableReports(ReportType type)
        {
            // Returns a new list on each call, in catalogue order. An unknown type gives an empty
            // list.
            return _AllReports.Where(x => x.Type == type).ToList();
        }


        public Report GetReport(Game reportEnum)
        {
            // Each enum appears once in the catalogue, so this yields that report, or null for an
            // enum that is not listed.
            return _AllReports.SingleOrDefault(x => x.Enum == reportEnum);
        }


        public Report GetReport(int reportId)
        {
            // Null for an Id outside 1 to 15.
            return _AllReports.SingleOrDefault(x => x.Id == reportId);
        }


        public ReportData CreateReport(Report report)
        {
            try
            {
                // The same timestamp is passed to the renderer and stored as CreatedAt on the
                // returned data.
                var reportDate = DateTime.Now;
                var ms = CreateReportMS(report, reportDate);

                // Create file and open
                string path = GetReportPath(report.Enum);
                // Copies the rendered bytes into a second stream, which is written to disk. The
                // caller gets yet another copy through ToArray below.
                MemoryStream msFile = new MemoryStream(ms.ToArray());
                FileStream fileStream = new FileStream(path, FileMode.Create);
                msFile.WriteTo(fileStream);
                fileStream.Close();

                // launch with default program
                StartDefaultProcess(path);

                return new ReportData
                {
                    Enum = report.Enum,
                    CreatedAt = reportDate,
                    FileData = ms.ToArray()
                };
            }
            catch (Exception ex)
            {
                // A MessageException passes through unchanged, and any other error is wrapped with
                // its message, so callers see a MessageException for every failure here.
                if (ex is MessageException)
                    throw;
                throw new MessageException(String.Format("Could not create report. The message is:\n{0}", ex.Message));
            }
        }


        public void PublishReport(ReportData reportdata)
        {
            try
            {
                // Adds 20 seconds to the size-based estimate: a 250,000-byte report gives 20 + 20
                // = 40 seconds.
                int estimatedWorktime = GetFileTransferTime(reportdata.FileData) + 20;
                _StatusService.Perform("Sending report to server",
                    () => { _ServerFunctions.PublishReport((int) reportdata.Enum, reportdata.FileData); }, estimatedWorktime,
                    null, MinUploadkbPerSec
                    );

                // Runs after Perform returns. An exception from Perform skips it.
                WriteGameFileEvent(reportdata);
            }
            catch (Exception ex)
            {
                // Unlike CreateReport, an existing MessageException is wrapped here too, so its
                // message ends up nested inside the new one.
                throw new MessageException(String.Format("Could not publish report. The message is:\n{0}", ex.Message));
            }
        }
        #endregion 
        #endregion

    }
}
