/*
 * Publishes the reports selected in the update parameters for one game and writes the affected
 * files back. Run loads the game file first and stops if it cannot be loaded. It then handles
 * shots, face-off, time on ice and media reports in that order. The steps share state through
 * fields: the game file goes to every publisher, and the shot files set by the shots step feed the
 * face-off step's possession report. Messages from the publishers and from the game file service
 * gather in one ExecutionResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using GameFile = RENTELIO.Statistics.SingleGame.Game.GameFile;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Update
{
    public class UpdateGameFileScript
    {
        #region Ctor

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="updateparams"></param>
        public UpdateGameFileScript(int gameid, GameUpdateParameters updateparams, IGameFileService gfs, IReportPublisherService rps)
        {
            // The script is bound to one game; its result and the loaded file wrappers live in
            // fields for the whole run.
            _GameId = gameid;
            _GameUpdateParams = updateparams;
            _GameFileService = gfs;
            _PublisherService = rps;
            _ExecutionResult = new ExecutionResult();
        }

        #endregion Ctor

        #region Execution ENtry

        internal ExecutionResult Run()
        {
            // load game file
            loadAndRunGame();

            // Without a parsed game file no other step runs, since each publisher takes it; the
            // game file service's messages are still returned.
            if (_GameFile == null)
            {
                _ExecutionResult.AddMessages(_GameFileService.GetMessages());
                return _ExecutionResult;
            }

            // load shot files and execute code to publish shot reports
            loadAndRunShots();

            // load faceoff file and execute code to publish faceoff chart and possession report
            loadAndRunFO();

            // load toi files and execute code to publish toi reports
            loadAndRunToI();

            // load game, shots, faceoff, toi and execute code to create publish media reports
            publishMediaReports();

            // Messages are fetched from the game file service once, after all steps, so the load
            // messages of every step appear together.
            _ExecutionResult.AddMessages(_GameFileService.GetMessages());

            // Closes the contexts that the loads in all the steps opened through the game file
            // service.
            _GameFileService.CloseContexts();
            return _ExecutionResult;
        }

        #endregion Execution ENtry

        #region Media Executions

        private void publishMediaReports()
        {
            // Loads every file again, independent of what earlier steps loaded. Where a file
            // exists, its wrapper is rebuilt from the stored document and overwrites the field set
            // by the shots or face-off step.
            if (!_GameUpdateParams.PublishMediaReports) return;

            Tuple<XDocument, ConnectionContext> res;

            res = _GameFileService.TryLoadFaceOffFile(_GameId);
            XDocument doc = res?.Item1;
            if (doc != null)
                _FOFile = new FaceOffFile(doc);

            res = _GameFileService.TryLoadShotsFile(_GameId, GameEnums.HomeGuest.Home);
            doc = res?.Item1;
            if (doc != null)
                _ShotsFileHome = new ShotFile(doc, true);

            res = _GameFileService.TryLoadShotsFile(_GameId, GameEnums.HomeGuest.Guest);
            doc = res?.Item1;
            if (doc != null)
                _ShotsFileGuest = new ShotFile(doc, false);

            res = _GameFileService.TryLoadToIFile(_GameId, GameEnums.HomeGuest.Home);
            doc = res?.Item1;
            if (doc != null)
                _TOIFileHome = new ToIFile(doc, true);

            res = _GameFileService.TryLoadToIFile(_GameId, GameEnums.HomeGuest.Guest);
            doc = res?.Item1;
            if (doc != null)
                _TOIFileGuest = new ToIFile(doc, false);

            // Unlike the other files, a missing game file throws here; this class does not catch
            // the MessageException, so it ends Run.
            res = _GameFileService.TryLoadGameFile(_GameId);
            if (res == null)
                throw new MessageException("Game is not reported with SELDEREX");

            doc = res.Item1;
            if (doc != null)
                _GameFile = new GameFile(doc);

            // The game file's context and document go in with all wrappers; a wrapper whose file
            // did not load stays as earlier steps left it, possibly null.
            var resPub = _PublisherService.CreatePublishMediaReports(
                res.Item2,
                doc,
                _GameFile,
                _FOFile,
                _TOIFileHome,
                _TOIFileGuest,
                _ShotsFileHome,
                _ShotsFileGuest);

            // Publish messages are kept only on error; on success they are not added and the game
            // document is written back.
            if (resPub.HasError)
            {
                _ExecutionResult.AddMessages(resPub);
                return;
            }

            _GameFileService.UpdateFile(res.Item2, XDocToBytes(res.Item1));
        }
        #endregion Media Executions

        #region ToI Executions

        private void loadAndRunToI()
        {
            // Both sides must load; if either is missing, an info message is recorded and nothing
            // is published or written.
            if (!_GameUpdateParams.PublishTOIReports) return;

            var res = _GameFileService.TryLoadToIFile(_GameId, GameEnums.HomeGuest.Guest);
            var res2 = _GameFileService.TryLoadToIFile(_GameId, GameEnums.HomeGuest.Home);

            XDocument docGuest = res?.Item1;
            XDocument docHome = res2?.Item1;

            if (docHome == null || docGuest == null)
            {
                _ExecutionResult.AddInfo("ToI files are missing");
                return;
            }

            // The home file's context is used both for publishing and for the write-back, and only
            // the home document is written.
            var resPub = _PublisherService.CreatePublishTimeOnIceReport(res2.Item2, docHome, docGuest, _GameFile);

            // The publish messages are added to the result; an error stops the write-back.
            _ExecutionResult.AddMessages(resPub);
            if (resPub.HasError) return;
            _GameFileService.UpdateFile(res2.Item2, XDocToBytes(res2.Item1));
        }

        #endregion ToI Executions

        #region Game Executions

        private void loadAndRunGame()
        {
            // A null result leaves _GameFile null, which makes Run stop after this step.
            Tuple<XDocument, ConnectionContext> res = _GameFileService.TryLoadGameFile(_GameId);
            if (res == null) return;

            XDocument doc = res?.Item1;
            if (doc != null)
                _GameFile = new GameFile(doc);

            if (_GameFile == null)
                return;

            // Before-game reports are published in the order TOI, then stats, each adding its
            // messages whether or not the other failed.
            if (_GameUpdateParams.PublishBeforeGameReports)
            {
                _ExecutionResult.AddMessages(_PublisherService.CreatePublishGameReport(res.Item2, doc, _GameFile, ReportEnums.Game.BeforeGameTOI));
                _ExecutionResult.AddMessages(_PublisherService.CreatePublishGameReport(res.Item2, doc, _GameFile, ReportEnums.Game.BeforeGameStats));
            }
            if (_GameUpdateParams.PublishGameReports)
            {
                _ExecutionResult.AddMessages(_PublisherService.CreatePublishGameReport(res.Item2, doc, _GameFile, ReportEnums.Game.Summary));
                _ExecutionResult.AddMessages(_PublisherService.CreatePublishGameReport(res.Item2, doc, _GameFile, ReportEnums.Game.SummaryTOI));
                _ExecutionResult.AddMessages(_PublisherService.CreatePublishGameReport(res.Item2, doc, _GameFile, ReportEnums.Game.SummaryShots));
            }

            // The game document is written back whenever the game file loaded, even if neither
            // report flag was set.
            _GameFileService.UpdateFile(res.Item2, XDocToBytes(res.Item1));
        }
        #endregion Game Executions

        #region Shots Execution

        /// <summary>
        /// True when shot reports or face-off reports are requested.
        /// </summary>
        private bool checkLoadShotFiles()
        {
            if (_GameUpdateParams.PublishShotsReports) return true;
            if (_GameUpdateParams.PublishFOReports) return true;
            return false;
        }

        private void loadAndRunShots()
        {
            if (!checkLoadShotFiles()) return;

            var res = _GameFileService.TryLoadShotsFile(_GameId, GameEnums.HomeGuest.Guest);
            var res2 = _GameFileService.TryLoadShotsFile(_GameId, GameEnums.HomeGuest.Home);

            XDocument docGuest = res?.Item1;
            XDocument docHome = res2?.Item1;

            // With only PublishFOReports set, both files are loaded but the method returns here,
            // leaving _ShotsFileHome and _ShotsFileGuest as they were for the face-off step.
            if (!_GameUpdateParams.PublishShotsReports) return;
            // Publishing needs both sides; if either file is missing, the step ends without a
            // message.
            if (docHome == null || docGuest == null) return;

            var result = _PublisherService.CreatePublishShotReport(res2.Item2, docHome, docGuest, _GameFile, ReportEnums.Game.Shots);
            _ExecutionResult.AddMessages(result);
            if (result.HasError) return;

            // The publisher returns the home and guest ShotFile pair; the face-off step's
            // possession report reads these fields.
            _ShotsFileHome = result.Value.Item1;
            _ShotsFileGuest = result.Value.Item2;

            // Only the home shots document is written back, through the home file's context.
            _GameFileService.UpdateFile(res2.Item2, XDocToBytes(res2.Item1));
        }
        #endregion Shots Execution

        #region FaceOff Execution

        private bool checkLoadFOFiles()
        {
            if (_GameUpdateParams.PublishFOReports) return true;
            return false;
        }

        private void loadAndRunFO()
        {
            if (!checkLoadFOFiles()) return;

            var res = _GameFileService.TryLoadFaceOffFile(_GameId);

            XDocument doc = res?.Item1;

            if (!_GameUpdateParams.PublishFOReports) return;
            if (doc == null) return;

            // The face-off chart is published first; its FaceOffFile becomes _FOFile only if the
            // chart had no error.
            var result = _PublisherService.CreatePublishFOChartReport(res.Item2, doc, _GameFile);

            _ExecutionResult.AddMessages(result);
            if (!result.HasError) _FOFile = result.Value;

            // The possession report runs only when the chart succeeded and the face-off setup
            // enables possession. It reuses the same document and context and replaces result with
            // its own.
            if (!result.HasError && _FOFile.Game.Setup.Possession.Use)
            {
                result = _PublisherService.CreatePublishPossessionReport(res.Item2, doc, _ShotsFileHome, _ShotsFileGuest, _GameFile);
                _ExecutionResult.AddMessages(result);
            }

            // result now holds the possession report when it ran, otherwise the chart report, and
            // its error stops the write-back. For example, a chart that succeeds with possession
            // on and a successful possession report gives _FOFile from the possession report.
            if (result.HasError) return;
            _FOFile = result.Value;

            _GameFileService.UpdateFile(res.Item2, XDocToBytes(res.Item1));
        }
        #endregion FaceOff Execution

        /// <summary>
        /// Converts XDocument to Byte Array
        /// </summary>
        /// <param name="xdoc"></param>
        /// <returns></returns>
        private byte[] XDocToBytes(XDocument xdoc)
        {
            // Closing the writer flushes the UTF-8 XML into the stream before ToArray reads the
            // closed MemoryStream.
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(ms, Encoding.UTF8);

            xdoc.Save(xmlWriter);
            xmlWriter.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Handles Exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="area"></param>
        private void handleException(Exception ex, string area)
        {
            // Formats a MessageException's first message label with its parameters, or takes any
            // other exception's Message, then records it after the area. For example, area "Shots"
            // with message "x" gives "Shots - x". A MessageException with no messages records
            // nothing.
            string message = string.Empty;

            if (ex is MessageException)
            {
                var m = (ex as MessageException).Messages.FirstOrDefault();

                if (m == null) return;

                string label = m.Label;
                object[] pars = m.Parameters.ToArray();
                message = string.Format(label, pars);
            }
            else message = ex.Message;

            _ExecutionResult.AddError(
                "{0} - {1}",
                area,
                message);
        }

        #region private fields

        /// <summary>
        /// GameId
        /// </summary>
        private int _GameId;

        /// <summary>
        /// ExecutionResult
        /// </summary>
        private ExecutionResult _ExecutionResult;

        /// <summary>
        /// Uodate Parameters
        /// </summary>
        private GameUpdateParameters _GameUpdateParams;

        /// <summary>
        /// Shot Image Resolver
        /// </summary>
        private IShotImageResolverFactory _ShotImageFactory;

        /// <summary>
        /// GameFileService
        /// </summary>
        private IGameFileService _GameFileService;

        /// <summary>
        /// Report Publisher Service
        /// </summary>
        private IReportPublisherService _PublisherService;

        /// <summary>
        /// GameFile - Root of other Files
        /// </summary>
        private GameFile _GameFile;

        /// <summary>
        /// Shots - Home
        /// </summary>
        private ShotFile _ShotsFileHome;

        /// <summary>
        /// Shots - Guest
        /// </summary>
        private ShotFile _ShotsFileGuest;

        /// <summary>
        /// FaceOff File
        /// </summary>
        private FaceOffFile _FOFile;

        /// <summary>
        /// ToI Home
        /// </summary>
        private ToIFile _TOIFileHome;

        /// <summary>
        /// ToI Guest
        /// </summary>
        private ToIFile _TOIFileGuest;

        #endregion private fields
    }
}
