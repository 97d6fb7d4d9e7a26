/*
 * Keeps track of which reports for one game have been published, based on the files an info client
 * holds. The constructor subscribes on a background thread to display and connected-clients events
 * whose GameId matches the current GameId property, and turns each one into a ReportsUpdateEvent.
 * A display event also captures the end time of the game's last period, which is later copied into
 * reports that publish after a period. GetPublishedReports builds a fixed list of reports for each
 * client type, then fills in publish timestamps from the matching file's ReportsPublished entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Events;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;


namespace RENTELIO.Selderex.Client.AdminTool.Impl.InfoClient
{
    class PublishedReportsService : IPublishedReportsService
    {
        /// <summary>
        /// Stays null until a display event arrives while a game file is loaded. It is also null if
        /// the game has no periods.
        /// </summary>
        private TimeSpan? LatestPeriodEndTime;
        private IAdminToolInfoClient _InfoClient;
        private IEventAggregator _EventAggregator;

        public int GameId { get; set; }

        public PublishedReportsService(IEventAggregator eag, IAdminToolInfoClient infoclient, int gameid)
        {
            _EventAggregator = eag;
            _InfoClient = infoclient;
            GameId = gameid;

            _EventAggregator.GetEvent<InfoDisplayEvent>()
                .Subscribe(x => filesUpdated(x.Type), ThreadOption.BackgroundThread, false, x => x.GameId == GameId);

            _EventAggregator.GetEvent<InfoConnectedClientsEvent>()
                .Subscribe(handleConnected, ThreadOption.BackgroundThread, false, x => x.GameId == GameId);
        }

        private void handleConnected(InfoConnectedClientsEvent ev)
        {
            // Client types are sorted by their id, so subscribers see them in a consistent order.
            List<ClientEnums.Type> connected = ev.ConnectedClients.OrderBy(x => x.ToId()).ToList();
            _EventAggregator.GetEvent<ReportsUpdateEvent>().Publish(new ReportsUpdateEvent { Type = connected });
        }

        private void filesUpdated(ClientEnums.Type type)
        {
            // The period end time is refreshed from the game file whatever client type triggered
            // the event. Without a game file it keeps its previous value.
            if (_InfoClient.GameFile != null)
                LatestPeriodEndTime = _InfoClient.GameFile.Game.Periods.LastOrDefault()?.Endtime;
            
            _EventAggregator.GetEvent<ReportsUpdateEvent>()
                .Publish(new ReportsUpdateEvent { Type = new List<ClientEnums.Type> { type } });
        }

        #region Publish Status

        /// <summary>
        /// The game client always lists five reports. With no file loaded they are returned without
        /// publish timestamps.
        /// </summary>
        private List<PublishInfo> getReports(GameFile file)
        {
            var list = new List<PublishInfo>();
            list = new List<PublishInfo>();
            list.Add(ReportEnums.Game.GameReportEng.ToInfo());
            list.Add(ReportEnums.Game.GameReportFre.ToInfo());
            
            list.Add(ReportEnums.Game.GoalReportEng.ToInfo());
            list.Add(ReportEnums.Game.GoalReportFre.ToInfo());
            list.Add(ReportEnums.Game.IREReport.ToInfo());
            
            if (file == null)
                return list;
            
            update(file.Game.ReportsPublished, list);

            return list;
        }

        private List<PublishInfo> getReports(ShotFile file)
        {
            var list = new List<PublishInfo>();
            list = new List<PublishInfo>();
            list.Add(ReportEnums.Game.ShotIntervalReport.ToInfo());
            if (file == null)
                return list;
            update(file.Game.ReportsPublished, list);
            return list;
        }

        private List<PublishInfo> getReports(FaceOffFile file)
        {
            var list = new List<PublishInfo>();
            list = new List<PublishInfo>();
            list.Add(ReportEnums.Game.FaceOffReport.ToInfo());
            // The possession report is listed only when a file is loaded and its setup uses
            // possession.
            if (file != null && file.Game.Setup.Possession.Use)
                list.Add(ReportEnums.Game.FaceOffPossReport.ToInfo());
            if (file == null)
                return list;
            update(file.Game.ReportsPublished, list);
            return list;
        }

        private List<PublishInfo> getReports(ToIFile file)
        {
            var list = new List<PublishInfo>();
            list = new List<PublishInfo>();
            list.Add(ReportEnums.Game.ToiReport.ToInfo());
            if (file == null)
                return list;
            update(file.Game.ReportsPublished, list);
            return list;
        }

        /// <summary>
        /// Copies the publish time of each published entry into the list item with the same type
        /// id. SingleOrDefault throws if more than one list item has that id. The method returns
        /// true if any copied timestamp differed from the value it replaced.
        /// </summary>
        private bool update(List<ReportPublishedInfo> published, List<PublishInfo> list)
        {
            bool changed = false;
            foreach (var report in published)
            {
                var found = list.SingleOrDefault(x => x.Type.ToId() == report.TypeId);
                if (found != null)
                {
                    // If two published entries have the same type, the later entry's time wins.
                    changed = changed || found.PublishedAt != report.PublishedAt;

                    found.PublishedAt = report.PublishedAt;
                    if (found.Type.ShouldPublishAfterPeriod())
                        found.LatestPeriodEndTime = LatestPeriodEndTime;
                }
            }

            return changed;
        }

        #endregion

        #region IPublishedReportsService Members

        public bool IsReportPublished(ReportEnums.Game type)
        {
            // Looks across the reports of every client type. A report counts as published when its
            // PublishedAt has a value.
            return GetPublishedReports(null).Any(x => x.Type == type && x.PublishedAt.HasValue);
        }

        /// <summary>
        /// A null type collects the reports of every client type. Only the home shots and ToI files
        /// are read, so ShotsGuest or ToIGuest give an empty list.
        /// </summary>
        public List<PublishInfo> GetPublishedReports(ClientEnums.Type? type)
        {
            var list = new List<PublishInfo>();
            if (!type.HasValue || type.Value == ClientEnums.Type.Game)
                list.AddRange(getReports(_InfoClient.GameFile));
            if (!type.HasValue || type.Value == ClientEnums.Type.FaceOff)
                list.AddRange(getReports(_InfoClient.FaceOffFile));
            if (!type.HasValue || type.Value == ClientEnums.Type.ShotsHome)
                list.AddRange(getReports(_InfoClient.ShotFileHome));
            if (!type.HasValue || type.Value == ClientEnums.Type.ToIHome)
                list.AddRange(getReports(_InfoClient.ToIFileHome));
            return list;
        }

        #endregion
    }
}
