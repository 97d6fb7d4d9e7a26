using System;
using System.Collections.Generic;
using System.IO;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.ReportManager
{
    /// <summary>
    /// Face-off report service: builds the possession and face-off reports from the game file of
    /// the info client and the local face-off file, collects logos, and records a publish event in
    /// the local game file.
    /// </summary>
    internal class ReportService : ReportsServiceBase, IReportsService
    {
        private ILocalGameFile _LocalGameFile;
        private ILocalGameFileWriter _LocalGameFileWriter;
        private ILoginContext _LoginContext;

        public ReportService(ILocalGameFile lgf, ILocalGameFileWriter lgw, ILoginContext lc)
        {
            _LocalGameFile = lgf;
            _LocalGameFileWriter = lgw;
            _LoginContext = lc;
        }

        protected override MemoryStream CreateReportMS(Report report, DateTime createdAt)
        {
            // Only the reports made from the face-off file are built here; any other report raises
            // MessageException.
            if (!ReportEnums.IsFOReport(report.Enum))
            {
                throw new MessageException("Report not implemented");
            }

            // The game file may be missing when the game station is not connected; the creator then
            // gets null for it.
            var creator = new ReportCreator(_InfoClient.GameFile?.Game, _ImageResolver);
            creator.SetFaceOffFile(_LocalGameFile.Game);
            return creator.Create(report.Enum, _LoginContext.User.DisplayName, createdAt);
        }

        /// <summary>
        /// Builds logos keyed by their enum description. AddIfNotNull leaves out logos that are not
        /// found, so callers must handle missing keys.
        /// </summary>
        protected override Dictionary<string, byte[]> GetLogos(IServerFunctions x)
        {
            var res = new Dictionary<string, byte[]>();

            var tournamentid = _LocalGameFile.Game.Information.Group.Id;
            int? clubid_home = _LocalGameFile.Game.HomeTeam.ClubId;
            int? clubid_guest = _LocalGameFile.Game.GuestTeam.ClubId;
            var gameid = _LocalGameFile.Game.Id;
            res.AddIfNotNull(ReportEnums.ReportLogoType.ClubHome.ToEnumDescription(), GetGameLogo(gameid, clubid_home, ReportEnums.ReportLogoType.ClubHome));
            res.AddIfNotNull(ReportEnums.ReportLogoType.ClubGuest.ToEnumDescription(), GetGameLogo(gameid, clubid_guest, ReportEnums.ReportLogoType.ClubGuest));
            res.AddIfNotNull(ReportEnums.ReportLogoType.TournamentBig.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportEnums.ReportLogoType.TournamentBig));
            res.AddIfNotNull(ReportEnums.ReportLogoType.TournamentMedium.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportEnums.ReportLogoType.TournamentMedium));
            res.AddIfNotNull(ReportEnums.ReportLogoType.TournamentSmall.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportEnums.ReportLogoType.TournamentSmall));

            return res;
        }

        /// <summary>
        /// Records the publication as a PublishReport event in the local game file.
        /// </summary>
        protected override void WriteGameFileEvent(ReportData reportdata)
        {
            _LocalGameFileWriter.WritePublishReport(reportdata.Enum, reportdata.CreatedAt);
        }

        protected override Statistics.SingleGame.Common.Domain.Setup.GameReports GetReports()
        {
            return _LocalGameFile.GetGameReports();
        }
    }
}
