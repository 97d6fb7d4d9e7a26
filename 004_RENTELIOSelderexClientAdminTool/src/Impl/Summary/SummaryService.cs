/*
 * Builds goal summary reports as statistics, a plot or an Excel export across a set of games. Each
 * public method first loads the home and guest shot documents of every game through the game file
 * service, then hands the flat list to the summary report service. A CancelOperation flag is reset
 * by initialisation and can be set from outside. It is checked before each game is loaded and
 * again before the report is built, so setting it mid-run aborts with a MessageException.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Summary
{
    internal class SummaryService : AdminToolImplementationBase, ISummaryService
    {
        #region private fields

        /// <summary>
        /// Summary Report Plot Service
        /// </summary>
        private ISummaryReportService _summaryReportService;

        private IGameFileService _gameFileService;

        #endregion private fields

        #region ctor

        public SummaryService(ISummaryReportService srs, IGameFileService gfs)
        {
            _summaryReportService = srs;
            _gameFileService = gfs;
        }

        #endregion ctor

        #region init

        protected override void performInit()
        {
            // Reset on init so that a cancel left over from an earlier run does not abort the next
            // one.
            CancelOperation = false;
        }

        #endregion init

        #region Cancel Operation

        /// <summary>
        /// Cancel action
        /// </summary>
        public bool CancelOperation { get; set; }

        #endregion Cancel Operation

        #region public methods

        /// <summary>
        /// Summary Goal Stats
        /// </summary>
        /// <param name="games"></param>
        /// <returns></returns>
        public ExportContainer GoalSummaryStatistics(List<GameIdentification> games, bool includeENG)
        {
            List<XDocument> xdocs = OpenGames(games);

            // OpenGames returns null when cancelled; this check throws instead, so the report
            // service is not handed a null list.
            if (CancelOperation) throw new MessageException("Operation was cancelled by user");

            // includeENG is passed through unchanged; the summary type selects statistics output
            // rather than a plot.
            return _summaryReportService.GoalSummary(xdocs, ShotSummaryType.Statistics, includeENG);
        }

        /// <summary>
        /// Summary Goal Plot
        /// </summary>
        /// <param name="games"></param>
        /// <returns></returns>
        public ExportContainer GoalSummaryPlot(List<GameIdentification> games, bool includeENG)
        {
            List<XDocument> xdocs = OpenGames(games);

            if (CancelOperation) throw new MessageException("Operation was cancelled by user");

            return _summaryReportService.GoalSummary(xdocs, ShotSummaryType.Plot, includeENG);
        }

        /// <summary>
        /// Summary Goal Excel Export
        /// </summary>
        /// <param name="games"></param>
        /// <returns></returns>
        public ExportContainer GoalSummaryExcel(List<GameIdentification> games)
        {
            List<XDocument> xdocs = OpenGames(games);

            if (CancelOperation) throw new MessageException("Operation was cancelled by user");

            return _summaryReportService.GoalSummaryExcel(xdocs);
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// The result is one flat list, not paired per game. A game adds zero, one or two documents
        /// depending on which shot files load, so three games with one guest file missing give five
        /// documents.
        /// </summary>
        private List<XDocument> OpenGames(List<GameIdentification> gis)
        {
            List<XDocument> rets = new List<XDocument>();

            foreach (var gi in gis)
            {
                // Cancellation is checked per game, so a cancel takes effect before the next
                // game's files are loaded.
                if (CancelOperation) return null;

                var res = _gameFileService.TryLoadFile(gi.GameId, ClientEnums.Type.ShotsHome);
                var res2 = _gameFileService.TryLoadFile(gi.GameId, ClientEnums.Type.ShotsGuest);
                XDocument docHome = res?.Item1;
                XDocument docGuest = res2?.Item1;
                
                if (docHome != null)
                {
                    rets.Add(docHome);
                }

                if (docGuest != null)
                {
                    rets.Add(docGuest);
                }
                // The contexts opened by the two loads are closed after every game, before the
                // next game is opened.
                _gameFileService.CloseContexts();
            }

            return rets;
        }

        #endregion private methods
    }
}
