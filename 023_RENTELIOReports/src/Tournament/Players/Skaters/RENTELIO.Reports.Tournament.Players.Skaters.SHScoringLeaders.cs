/*
 * Builds a tournament skater scoring-leaders report on a DevExpress XtraReport whose bands,
 * tables, labels, cross-band lines, parameter and calculated fields are described in an embedded
 * layout resource rather than in code. The constructor runs InitializeComponent, which binds each
 * field to the layout object of the same name and then plugs separate report instances into four
 * subreport controls. Every field stays null until that call finishes, so anything that touches
 * the controls must run after construction.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters
{
	/// <summary>
	/// Derives from XtraReport so the loaded layout drives rendering; the class itself adds only
	/// typed handles to that layout.
	/// </summary>
	public class SHScoringLeaders : DevExpress.XtraReports.UI.XtraReport
	{
		private DevExpress.XtraReports.UI.DetailBand Detail;

		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;

		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport;

		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

		/// <summary>
		/// Despite its name this field holds a subreport control, not a report-header band;
		/// InitializeComponent gives it a fresh TournamentHeader report as its source.
		/// </summary>
		private DevExpress.XtraReports.UI.XRSubreport ReportHeader;

		private DevExpress.XtraReports.UI.DetailBand Detail1;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;

		private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;

		private DevExpress.XtraReports.UI.DetailBand Detail2;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;

		private DevExpress.XtraReports.UI.DetailBand Detail3;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;

		private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;

		private DevExpress.XtraReports.UI.XRTable xrTable1;

		private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;

		private DevExpress.XtraReports.UI.DetailBand Detail4;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;

		private DevExpress.XtraReports.UI.XRLabel lblPlayerId;

		private DevExpress.XtraReports.UI.DetailBand Detail5;

		private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;

		private DevExpress.XtraReports.UI.XRTable xrTable2;

		/// <summary>
		/// Subreport whose source is set to a new TeamShort report during initialization.
		/// </summary>
		private DevExpress.XtraReports.UI.XRSubreport teamShort;

		private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;

		private DevExpress.XtraReports.UI.XRLabel xrLabel1;

		private DevExpress.XtraReports.UI.XRLabel xrLabel2;

		private DevExpress.XtraReports.UI.XRLabel xrLabel4;

		private DevExpress.XtraReports.UI.XRLabel lblTeamId;

		private DevExpress.XtraReports.UI.XRLabel xrLabel3;

		private DevExpress.XtraReports.UI.XRLabel xrLabel5;

		private DevExpress.XtraReports.UI.XRLabel xrLabel8;

		private DevExpress.XtraReports.UI.XRLabel xrLabel11;

		private DevExpress.XtraReports.UI.DetailBand Detail6;

		/// <summary>
		/// Subreport fed by a new PlayerTeamShort report, kept apart from teamShort, so the team
		/// block and the per-player team block each get their own instance.
		/// </summary>
		private DevExpress.XtraReports.UI.XRSubreport teamShortPlayer;

		private DevExpress.XtraReports.UI.XRTable xrTable3;

		private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;

		private DevExpress.XtraReports.UI.XRLabel lblPlayerTeamId;

		private DevExpress.XtraReports.UI.XRLabel xrLabel18;

		private DevExpress.XtraReports.UI.XRLabel xrLabel19;

		private DevExpress.XtraReports.UI.XRLabel xrLabel20;

		private DevExpress.XtraReports.UI.XRLabel xrLabel6;

		/// <summary>
		/// Subreport backed by a new TournamentTeams report instance.
		/// </summary>
		private DevExpress.XtraReports.UI.XRSubreport tournamentTeams;

		private DevExpress.XtraReports.UI.XRTable xrTable4;

		private DevExpress.XtraReports.UI.XRLabel xrLabel7;

		private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;

		private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;

		private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;

		/// <summary>
		/// Cross-band box and lines span several bands; they are bound like the other controls and
		/// carry no logic in this class.
		/// </summary>
		private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;

		private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;

		private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;

		/// <summary>
		/// Calculated fields are fetched by name with GetCalculatedField, and their expressions
		/// come from the layout resource, so changing what they compute means editing the .repx,
		/// not this class.
		/// </summary>
		private DevExpress.XtraReports.UI.CalculatedField PlayerName;

		private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;

		private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;

		/// <summary>
		/// Report parameter looked up by name through GetParameter after all controls are bound.
		/// </summary>
		private DevExpress.XtraReports.Parameters.Parameter ReportName;

		/// <summary>
		/// Construction does all setup; no other method in the class fills the fields.
		/// </summary>
		public SHScoringLeaders()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates one ReportInitializer for the named .repx resource and pulls each object out by
		/// its designer name and expected type, so every string literal must match a name in the
		/// layout exactly; renaming a control in the designer means updating both the field and its
		/// literal. Each subreport's ReportSource is assigned right after its control is fetched,
		/// giving every SHScoringLeaders instance its own TournamentHeader, TeamShort,
		/// PlayerTeamShort and TournamentTeams reports.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.XtraReports.ReportInitializer d = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.SHScoringLeaders.repx");
			Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
			TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
			BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
			PageHeader = d.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
			DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
			PageFooter = d.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
			ReportHeader = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
			ReportHeader.ReportSource = new Reports.Tournament.Common.TournamentHeader();
			Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
			DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
			GroupFooter2 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
			Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
			DetailReport2 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
			Detail3 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
			DetailReport3 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
			GroupFooter1 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
			xrTable1 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
			xrTableRow1 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
			xrTableCell1 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
			xrTableCell4 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
			xrTableCell2 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
			xrTableCell5 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
			xrTableCell6 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
			xrTableCell7 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
			xrTableCell3 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
			xrTableCell9 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
			xrTableCell10 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
			Detail4 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
			DetailReport4 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
			lblPlayerId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerId");
			Detail5 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
			DetailReport5 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
			xrTable2 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
			teamShort = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShort");
			teamShort.ReportSource = new Reports.Tournament.Common.TeamShort();
			xrTableRow2 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
			xrTableCell8 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
			xrTableCell14 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
			xrTableCell15 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
			xrTableCell16 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
			xrTableCell17 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
			xrTableCell18 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
			xrTableCell19 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
			xrTableCell22 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
			xrTableCell11 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
			xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
			xrLabel2 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
			xrLabel4 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
			lblTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
			xrLabel3 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
			xrLabel5 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
			xrLabel8 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
			xrLabel11 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
			Detail6 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
			teamShortPlayer = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShortPlayer");
			teamShortPlayer.ReportSource = new Reports.Tournament.Common.PlayerTeamShort();
			xrTable3 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
			xrTableRow3 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
			xrTableCell29 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
			xrTableCell47 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
			xrTableCell30 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
			xrTableCell31 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
			xrTableCell32 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
			xrTableCell12 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
			lblPlayerTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerTeamId");
			xrLabel18 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
			xrLabel19 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");
			xrLabel20 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
			xrLabel6 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
			tournamentTeams = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
			tournamentTeams.ReportSource = new Reports.Tournament.Common.TournamentTeams();
			xrTable4 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
			xrLabel7 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
			xrTableRow4 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
			xrTableRow5 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
			xrTableCell25 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
			xrTableCell38 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
			xrTableCell26 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
			xrTableCell42 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
			xrTableCell45 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
			xrTableCell39 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
			xrTableCell13 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
			xrTableCell20 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
			xrCrossBandBox1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
			xrCrossBandLine2 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
			xrCrossBandLine1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
			ReportName = d.GetParameter("ReportName");
			PlayerName = d.GetCalculatedField("PlayerName");
			PlayerPlusMinus = d.GetCalculatedField("PlayerPlusMinus");
			PlayerTeamPlusMinus = d.GetCalculatedField("PlayerTeamPlusMinus");
		}
	}
}
