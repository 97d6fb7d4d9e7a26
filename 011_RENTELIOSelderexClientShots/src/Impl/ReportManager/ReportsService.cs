/*
 * Builds game reports for the shots client and records their publication. Report data comes from
 * the registered local game file, and the other side's shot file and the generic game file come
 * from _InfoClient. Only the shot list report can be created, and club and tournament logos are
 * gathered for it by game and tournament id. The base class calls these overrides, and
 * WriteGameFileEvent passes each publication to the local game file writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Reports;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Shots.Impl.ReportManager
{
	internal class ReportsService : ReportsServiceBase, IReportsService
	{

		private ILocalGameFile _LocalGameFile;
		private ILocalGameFileWriter _LocalGameFileWriter;
		private IShotImageResolverFactory _ShotImageFactory;

		public ReportsService(ILocalGameFile lgf, ILocalGameFileWriter lgw, IShotImageResolverFactory sirf)
		{
			_LocalGameFile = lgf;
			_LocalGameFileWriter = lgw;
			_ShotImageFactory = sirf;
		}

		protected override MemoryStream CreateReportMS(Report report, DateTime createdAt)
		{
			// Takes the opposite side's shot file, so a home client reads the guest file and a
			// guest client reads the home file, letting the report combine both teams' shots.
			// Either f or its game may be null.
			ShotFile f = _LocalGameFile.Game.IsHomeClient ? _InfoClient.ShotFileGuest : _InfoClient.ShotFileHome;
			Statistics.SingleGame.Shots.Domain.Game shotFileGame = f?.Game;

			// Every report type except GameShotList throws MessageException before any image
			// resolver or report creator is built.
			if (report.Enum != ReportEnums.Game.GameShotList)
			{
				throw new MessageException("Report not implemented");
			}

			IImageResolver imageresolver = _ShotImageFactory.Construct(_LocalGameFile.Game, shotFileGame);
			var genericgame = _InfoClient.GameFile?.Game;
			return new ShotReportCreator(_LocalGameFile.Game, shotFileGame, genericgame, imageresolver).Create();
		}

		protected override Dictionary<string, byte[]> GetLogos(IServerFunctions x)
		{
			var res = new Dictionary<string, byte[]>();

			var tournamentid = _LocalGameFile.Game.Information.Group.Id;
			int? clubid_home = _LocalGameFile.Game.HomeTeam.ClubId;
			int? clubid_guest = _LocalGameFile.Game.GuestTeam.ClubId;
			var gameid = _LocalGameFile.Game.Id;
			// Club logos use the game id plus each team's club id, which may be null, while
			// tournament logos use the group id from the game's information. Each entry is keyed
			// by its logo type's enum description.
			res.AddIfNotNull(ReportEnums.ReportLogoType.ClubHome.ToEnumDescription(), GetGameLogo(gameid, clubid_home, ReportEnums.ReportLogoType.ClubHome));
			res.AddIfNotNull(ReportEnums.ReportLogoType.ClubGuest.ToEnumDescription(), GetGameLogo(gameid, clubid_guest, ReportEnums.ReportLogoType.ClubGuest));

			//BUT we have multiple needed logos (big/medium)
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
