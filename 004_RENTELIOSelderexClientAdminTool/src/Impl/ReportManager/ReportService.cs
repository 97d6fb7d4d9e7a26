/*
 * Creates single-game reports from the game, face-off, shot and time-on-ice files held by the info
 * client, sending each report kind to the PDF service overload that takes the files that kind
 * needs. It also builds a group-wide time-on-ice shift report by searching the group's games,
 * loading each game's home and guest time-on-ice documents and passing both lists to the
 * time-on-ice report service. Some dependencies arrive through the constructor and others are
 * resolved from the Unity container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.ReportManager
{
    public class ReportService : ReportsServiceBase, IAdminToolReportService
    {
        private List<Report> _AllReports;

        IAdminToolInfoClient _adminToolInfoClient;
        IPDFReportService _pdfReportService;
        ITimeOnIceReportService _timeOnIceReportService;
        ICommonClientProxy _commonClientProxy;
        IGameFileService _gameFileService;
        ILoginContext _loginContext;

        public ReportService(IAdminToolInfoClient ai, IPDFReportService pdf, ITimeOnIceReportService toir, IUnityContainer c)
        {
            _adminToolInfoClient = ai;
            _pdfReportService = pdf;
            // These three are taken from the container rather than the constructor parameters, so a
            // missing registration fails here at construction.
            _commonClientProxy = c.Resolve<ICommonClientProxy>();
            _gameFileService = c.Resolve<IGameFileService>();
            _loginContext = c.Resolve<ILoginContext>();

            _timeOnIceReportService = toir;
        }

        /// <summary>
        /// A game file must be loaded first; the category checks run in the order game, face-off,
        /// shots, time-on-ice, so the first category that matches decides which extra files are
        /// passed, and a report in none of them throws NotImplementedException naming the type.
        /// </summary>
        public ExportContainer CreateReport(ReportEnums.Game type)
        {
            if (_adminToolInfoClient.GameFile == null)
                throw new MessageException("Gamefile is missing");

            Report r = base.GetReport(type);

            if (ReportEnums.IsGameReport(r.Enum))
                return _pdfReportService.CreateReport(r, _adminToolInfoClient.GameFile);

            else if (ReportEnums.IsFOReport(r.Enum))
                return _pdfReportService.CreateReport(r, _adminToolInfoClient.GameFile, _adminToolInfoClient.FaceOffFile, _adminToolInfoClient.ShotFileHome, _adminToolInfoClient.ShotFileGuest);

            else if (ReportEnums.IsShotsReport(r.Enum))
                return _pdfReportService.CreateReport(r, _adminToolInfoClient.GameFile, _adminToolInfoClient.ShotFileHome, _adminToolInfoClient.ShotFileGuest);

            else if (ReportEnums.IsTOIReport(r.Enum))
                return _pdfReportService.CreateReport(r, _adminToolInfoClient.GameFile, _adminToolInfoClient.ToIFileHome, _adminToolInfoClient.ToIFileGuest);

            throw new NotImplementedException("ReportEnums.Game: " + type.ToString());
        }

        /// <summary>
        /// Game search runs with the current server connection context and only the group id as
        /// criterion, so every game the search returns for that group is visited.
        /// </summary>
        public ExportContainer GetTOIShiftReport(int groupId)
        {
            var homeFiles = new List<XDocument>();
            var guestFiles = new List<XDocument>();
            var sc = new GameSearchCriteria { GroupId = groupId };

            foreach (var game in _commonClientProxy.SearchGames(_loginContext.ServerConnection.Context, sc).Games)
            {
                // A game without a ToI file of a side is skipped for that side.
                var res = _gameFileService.TryLoadToIFile(game.Id, GameEnums.HomeGuest.Home);
                var res2 = _gameFileService.TryLoadToIFile(game.Id, GameEnums.HomeGuest.Guest);

                // A null result or a null document skips that side only, so the home and guest
                // lists can differ in length and are not paired by index.
                if (res?.Item1 != null)
                    homeFiles.Add(res.Item1);

                if (res2?.Item1 != null)
                    guestFiles.Add(res2.Item1);

                // Called inside the loop, so each game's loaded contexts are closed before the
                // next game's files are loaded.
                _gameFileService.CloseContexts();
            }

            return _timeOnIceReportService.GetTOIShiftReport(homeFiles, guestFiles);
        }

        #region Inherits

        protected override MemoryStream CreateReportMS(Report report, DateTime createdAt)
        {
            throw new NotImplementedException();
        }

        protected override void WriteGameFileEvent(ReportData reportdata)
        {
            throw new NotImplementedException();
        }

        protected override Dictionary<string, byte[]> GetLogos(IServerFunctions x)
        {
            return null;
        }

        /// <summary>
        /// Each call returns a new, empty GameReports.
        /// </summary>
        protected override GameReports GetReports()
        {
            return new GameReports();
        }

        #endregion
    }
}
