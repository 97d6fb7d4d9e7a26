/*
 * Provides the time-on-ice parts of report publishing for ReportsServiceBase: building the report
 * stream, collecting logos, recording a publication in the game file, and listing the game's
 * reports. The report is built from the games that _InfoClient holds. Logos and the report list
 * come from the injected local game file, and publications are written through the injected file
 * writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Reports.TimeOnIce;
using RENTELIO.Types.Enums;
using static RENTELIO.Types.Enums.ReportEnums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Impl.ReportManager
{
    internal class ReportsService : ReportsServiceBase, IReportsService 
    {
        private readonly ILocalGameFileWriter _LocalGameFileWriter;
        private ILocalGameFile _LocalGameFile;

        public ReportsService(ILocalGameFileWriter lgfw, ILocalGameFile lgf)
        {
            _LocalGameFileWriter = lgfw;
            _LocalGameFile = lgf;
        }

        #region Overrides

        protected override MemoryStream CreateReportMS(Report report, DateTime createdAt)
        {
            // Each of the three games may be null when its file is absent; they are passed to the
            // report creator unchanged.
            var game = _InfoClient.GameFile?.Game;
            var homeGame = _InfoClient.ToIFileHome?.Game;
            var guestGame = _InfoClient.ToIFileGuest?.Game;

            // Only the TimeOnIce report is built here; any other report enum throws a
            // MessageException.
            switch (report.Enum)
            {
                case ReportEnums.Game.TimeOnIce:
                {
                    var ms = new TimeOnIceReportCreator(game, homeGame, guestGame, _ImageResolver);
                    return ms.Create();
                }
                
                default:
                    throw new MessageException("Report not implemented");
            }
        }

        protected override Dictionary<string, byte[]> GetLogos(IServerFunctions x)
        {
            // Home and guest logos are looked up by game id and club id, and the three tournament
            // images by the game's group id. Each is stored under the description of its logo
            // type.
            Dictionary<string, byte[]> d = new Dictionary<string, byte[]>();

            int tournamentid = _LocalGameFile.Game.Information.Group.Id;
            var home = _LocalGameFile.Game.HomeTeam.ClubId;
            var guest = _LocalGameFile.Game.GuestTeam.ClubId;
            var gameid = _LocalGameFile.Game.Id;

            d.AddIfNotNull(ReportLogoType.Home.ToEnumDescription(), GetGameLogo(gameid, home, ReportLogoType.Home));
            d.AddIfNotNull(ReportLogoType.Guest.ToEnumDescription(), GetGameLogo(gameid, guest, ReportLogoType.Guest));
            d.AddIfNotNull(ReportLogoType.Tournament.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportLogoType.Tournament));
            d.AddIfNotNull(ReportLogoType.TournamentIcon.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportLogoType.TournamentIcon));
            d.AddIfNotNull(ReportLogoType.TournamentIconSmall.ToEnumDescription(), GetTournamentLogo(tournamentid, ReportLogoType.TournamentIconSmall));

            return d;
        }

        protected override void WriteGameFileEvent(ReportData reportdata)
        {
            // A publication is recorded as a PublishReport event holding the report type and its
            // creation time.
            _LocalGameFileWriter.WritePublishReport(reportdata.Enum, reportdata.CreatedAt);
        }

        protected override RENTELIO.Statistics.SingleGame.Common.Domain.Setup.GameReports GetReports()
        {
            // The report list is read from the setup of the game in the local game file, which
            // must already be open.
            return _LocalGameFile.GetGameReports();
        }

        #endregion
    }
}
