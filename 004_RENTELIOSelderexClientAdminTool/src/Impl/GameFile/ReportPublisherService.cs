/*
 * Each public method follows one pattern: take a timestamp, build the report bytes with the report
 * creator, hand them to publish, and call addPublishEvent only when that succeeds. Except for the
 * media reports, the same timestamp goes to the creator and into the event's report data and
 * CreatedAt. A report that fails to be created or sent does not throw: publish turns the failure
 * into messages on the returned result. Methods that return parsed files return them whether or
 * not publishing worked. Documents are changed in place, so the caller writes them back for the
 * event to be kept.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using GameFile = RENTELIO.Statistics.SingleGame.Game.GameFile;
using GameFileEvent = RENTELIO.Statistics.SingleGame.Game.GameFileEvent;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.GameFiles
{
    /// <summary>
    /// Builds the reports of a stored game with the report creator, publishes them under the
    /// context the file was opened with, and records each publish as a PublishReport event in the
    /// file's document (and parsed file), which the caller then writes back to the server.
    /// </summary>
    internal class ReportPublisherService : IReportPublisherService
    {
        private readonly IReportCreatorService _ReportCreator;
        private readonly ICommonClientProxy _CommonClientProxy;
        /// <summary>
        /// Supplies the UserId of every PublishReport event, so User must be set whenever a report
        /// is published.
        /// </summary>
        private readonly ILoginContext _LoginContext;

        public ReportPublisherService(IReportCreatorService rcs, ICommonClientProxy proxy, ILoginContext lc)
        {
            _ReportCreator = rcs;
            _CommonClientProxy = proxy;
            _LoginContext = lc;
        }

        public ExecutionResult<GameFile> CreatePublishGameReport(ConnectionContext cc, XDocument gfdoc, GameFile gameFile, ReportEnums.Game type)
        {
            var ret = new ExecutionResult<GameFile>();
            // One DateTime.Now is used both for creating the report and for the event, so the
            // report and the event's CreatedAt match.
            var createdAt = DateTime.Now;
            // When publish returns false, gfdoc and gameFile stay as they were, and ret carries
            // the reason alongside the returned file.
            if (publish(ret, cc, type, _ReportCreator.CreateGameReport(gameFile, type, createdAt)))
                addPublishEvent(gfdoc, gameFile, GameFileEvent.PublishReport.ToString(), type, createdAt);
            ret.Value = gameFile;
            return ret;
        }

        public ExecutionResult<Tuple<ShotFile, ShotFile>> CreatePublishShotReport(ConnectionContext cc, XDocument homeDoc, XDocument guestDoc, GameFile GameFile, ReportEnums.Game type)
        {
            var ret = new ExecutionResult<Tuple<ShotFile, ShotFile>>();
            var createdAt = DateTime.Now;
            var home = new ShotFile(homeDoc, true);
            var guest = new ShotFile(guestDoc, false);
            // The event goes into the home document alone, so after a successful publish only
            // homeDoc has changed; guestDoc is only parsed.
            if (publish(ret, cc, type, _ReportCreator.CreateShotReport(home, guest, GameFile, type, createdAt)))
                addPublishEvent(homeDoc, home, ShotFileEvent.PublishReport.ToString(), type, createdAt);
            ret.Value = new Tuple<ShotFile, ShotFile>(home, guest);
            return ret;
        }

        public ExecutionResult<FaceOffFile> CreatePublishPossessionReport(ConnectionContext cc, XDocument fodoc, ShotFile homefile, ShotFile guestfile, GameFile GameFile)
        {
            var ret = new ExecutionResult<FaceOffFile>();
            var createdAt = DateTime.Now;
            var fo = new FaceOffFile(fodoc);
            // fodoc is parsed fresh here, while homefile and guestfile arrive already parsed and
            // are handed to the creator as they are; the event goes into fodoc.
            if (publish(ret, cc, ReportEnums.Game.FaceOffPossReport, _ReportCreator.CreatePossessionReport(fo, homefile, guestfile, GameFile, createdAt)))
                addPublishEvent(fodoc, fo, FaceOffEvent.PublishReport.ToString(), ReportEnums.Game.FaceOffPossReport, createdAt);
            ret.Value = fo;
            return ret;
        }

        public ExecutionResult<FaceOffFile> CreatePublishFOChartReport(ConnectionContext cc, XDocument fodoc, GameFile GameFile)
        {
            var ret = new ExecutionResult<FaceOffFile>();
            var createdAt = DateTime.Now;
            var fo = new FaceOffFile(fodoc);
            // Published as FaceOffReport, while the possession report uses FaceOffPossReport; both
            // record their event in the same face-off document.
            if (publish(ret, cc, ReportEnums.Game.FaceOffReport, _ReportCreator.CreateFOChartReport(fo, GameFile, createdAt)))
                addPublishEvent(fodoc, fo, FaceOffEvent.PublishReport.ToString(), ReportEnums.Game.FaceOffReport, createdAt);
            ret.Value = fo;
            return ret;
        }

        public ExecutionResult<ToIFile> CreatePublishTimeOnIceReport(ConnectionContext cc, XDocument homeDoc, XDocument guestDoc, GameFile GameFile)
        {
            var ret = new ExecutionResult<ToIFile>();
            var createdAt = DateTime.Now;
            var home = new ToIFile(homeDoc, true);
            var guest = new ToIFile(guestDoc, false);
            if (publish(ret, cc, ReportEnums.Game.ToiReport, _ReportCreator.CreateTimeOnIceReport(home, guest, GameFile, createdAt)))
                addPublishEvent(homeDoc, home, ToIFileEvent.PublishReport.ToString(), ReportEnums.Game.ToiReport, createdAt);
            // Only the home file comes back as Value and only homeDoc gets the event; the guest
            // file is parsed for the report alone.
            ret.Value = home;
            return ret;
        }

        /// <summary>
        /// Publishes both media reports, the line-up and the game summary; both are recorded in
        /// the game file.
        /// </summary>
        public ExecutionResult CreatePublishMediaReports(ConnectionContext cc, XDocument gameDoc, GameFile game, FaceOffFile fo, ToIFile toiHome, ToIFile toiGuest, ShotFile shotsHome, ShotFile shotsGuest)
        {
            var ret = new ExecutionResult();
            // Each type is created and published on its own, so a failure of the first does not
            // stop the second; ret gathers the reasons of both.
            foreach (var type in new[] { ReportEnums.Game.MediaLineUp, ReportEnums.Game.MediaGameSummary })
            {
                // This time goes only into the event, since CreateMediaReport is not given a
                // creation time.
                var createdAt = DateTime.Now;
                if (publish(ret, cc, type, _ReportCreator.CreateMediaReport(type, game, fo, shotsHome, shotsGuest, toiHome, toiGuest)))
                    addPublishEvent(gameDoc, game, GameFileEvent.PublishReport.ToString(), type, createdAt);
            }
            return ret;
        }

        #region private methods

        /// <summary>
        /// Sends the created report to the server; false when it could not be created or sent, the
        /// reason then being added to the result.
        /// </summary>
        private bool publish(ExecutionResult ret, ConnectionContext cc, ReportEnums.Game type, ExecutionResult<byte[]> report)
        {
            if (report.HasError)
            {
                ret.AddMessages(report);
                return false;
            }
            try
            {
                // The report type is sent as its int value under the context cc.
                _CommonClientProxy.PublishReport(cc, (int)type, report.Value);
                return true;
            }
            catch (Exception ex)
            {
                // Catching here turns any proxy failure into an error on ret carrying the report
                // type and the exception's message, so the caller gets a result instead of an
                // exception.
                ret.AddError("Publish '{0}' - {1}", type, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Appends the PublishReport event after the file's last event, as the clients write it to
        /// their own files.
        /// </summary>
        private void addPublishEvent(XDocument doc, GameFileBase file, string eventtype, ReportEnums.Game type, DateTime createdAt)
        {
            // The Id is one past the file's LastEventId, so a file whose last event is 41 gets
            // event 42; type.ToXml(createdAt) supplies the report part of the event.
            var ev = new XElement("GameEvent",
                new XAttribute("Type", eventtype),
                type.ToXml(createdAt),
                new XAttribute("Id", file.LastEventId + 1),
                new XAttribute("UserId", _LoginContext.User.Id),
                new XAttribute("CreatedAt", createdAt.ToRENTELIOXmlDateTimeFormat()));
            // A file the clients wrote keeps its events in GameEvents; a file without events yet
            // gets the element.
            var events = doc.Root.Element("GameEvents");
            if (events == null)
                doc.Root.Add(events = new XElement("GameEvents"));
            events.Add(ev);
            // The parsed file gets its own copy of the element, so the element in doc and the one
            // in the file do not share changes.
            file.AddEvent(new XElement(ev));
        }

        #endregion
    }
}
