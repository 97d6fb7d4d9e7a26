/*
 * Supplies the game-specific steps of report handling to ReportsServiceBase: building a report
 * stream, collecting logos, logging publication and listing reports. These draw on the local game
 * file plus the shots, face-off and ToI data held by the info client. The constructor only stores
 * its four dependencies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENTELIO.Base.Enums;
using RENTELIO.Reports;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Game.Impl.ReportManager
{
    internal class ReportsService : ReportsServiceBase, IReportsService
    {
        private ILocalGameFile _LocalGameFile;
        private ILoginContext _LoginContext;
        private ILocalGameFileWriter _LocalGameFileWriter;
        private IInfoClient _InfoClient;

        public ReportsService(ILocalGameFile lgf, ILoginContext lc, ILocalGameFileWriter lgw, IInfoClient ic)
        {
            _LocalGameFile = lgf;
            _LoginContext = lc;
            _LocalGameFileWriter = lgw;
            _InfoClient = ic;
        }

        /// <summary>
        /// Builds the report in memory. The creator receives the local game and the base's image
        /// resolver, then the home and guest shots games, the face-off file and the home and guest
        /// ToI files. It finally renders the requested report, stamped with the logged-in user's
        /// display name and the given time.
        /// </summary>
        protected override MemoryStream CreateReportMS(Report report, System.DateTime createdAt)
        {
            ReportCreator creator = new ReportCreator(_LocalGameFile.Game, _ImageResolver);

            // The projection x => x returns the whole shots game, and only the Value of each
            // result is passed on.
            ExecutionResult<Statistics.SingleGame.Shots.Domain.Game> shonce = CallShotsHome<Statistics.SingleGame.Shots.Domain.Game>(x => x);
            ExecutionResult<Statistics.SingleGame.Shots.Domain.Game> shonce2 = CallShotsGuest<Statistics.SingleGame.Shots.Domain.Game>(x => x);

            creator.SetShotsFiles(shonce.Value, shonce2.Value);

            // A face-off or ToI file that is not present is passed as null rather than
            // dereferenced.
            creator.SetFaceOffFile(_InfoClient.FaceOffFile != null ? _InfoClient.FaceOffFile.Game : null);
            creator.SetToIFiles(_InfoClient.ToIFileHome != null ? _InfoClient.ToIFileHome.Game : null, _InfoClient.ToIFileGuest != null ? _InfoClient.ToIFileGuest.Game : null);

            return creator.Create(report.Enum, _LoginContext.User.DisplayName, createdAt);
        }

        protected override Dictionary<string, byte[]> GetLogos(IServerFunctions x)
        {
            Dictionary<string, byte[]> logos = new Dictionary<string, byte[]>();

            // Two logos are looked up by game id and club id, and three by competition id, which
            // is taken from the game's group. Each logo is keyed by the description of its logo
            // type.
            int competitionid = _LocalGameFile.Game.Information.Group.Id;

            int? homeclub = _LocalGameFile.Game.HomeTeam.ClubId;
            int? guestclub = _LocalGameFile.Game.GuestTeam.ClubId;

            int gameid = _LocalGameFile.Game.Id;

            logos.AddIfNotNull(ReportEnums.ReportLogoType.Gamefile.ToEnumDescription(), GetGameLogo(gameid, homeclub, ReportEnums.ReportLogoType.Gamefile));
            logos.AddIfNotNull(ReportEnums.ReportLogoType.LiveBox.ToEnumDescription(), GetGameLogo(gameid, guestclub, ReportEnums.ReportLogoType.LiveBox));

            logos.AddIfNotNull(ReportEnums.ReportLogoType.Competition.ToEnumDescription(), GetTournamentLogo(competitionid, ReportEnums.ReportLogoType.Competition));
            logos.AddIfNotNull(ReportEnums.ReportLogoType.GameReport.ToEnumDescription(), GetTournamentLogo(competitionid, ReportEnums.ReportLogoType.GameReport));
            logos.AddIfNotNull(ReportEnums.ReportLogoType.LiveMonitor.ToEnumDescription(), GetTournamentLogo(competitionid, ReportEnums.ReportLogoType.LiveMonitor));

            return logos;
        }

        protected override void WriteGameFileEvent(ReportData reportdata)
        {
            // Records in the local game file that this report type was published, with its
            // creation time.
            _LocalGameFileWriter.WritePublishReport(reportdata.Enum, reportdata.CreatedAt);
        }

        protected override GameReports GetReports()
        {
            return _LocalGameFile.GetGameReports();
        }
    }
}
