/*
 * Builds the DevExpress report for power play goal scoring leaders by loading its layout from the
 * .repx resource name given to a ReportInitializer, not by laying out controls in code. The
 * constructor runs InitializeComponent once. InitializeComponent binds the initializer to this
 * report, then looks up each band, table, cell, label, cross-band shape, parameter and calculated
 * field by name and stores it in the field of the same name. Each of the four subreport controls
 * gets a new instance of a shared report class from the Common namespace as its source. No other
 * code in this class reads these fields after they are set.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    /// <summary>
    /// Power Play Goal Scoring Leaders
    /// </summary>
    public class PPGoalScoringLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Each field is matched to a layout element by the exact string passed to its lookup in
        /// InitializeComponent, so a field and its layout element must be renamed together.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// Despite its name, this is a subreport control and not a header band; InitializeComponent
        /// sets its source to a new TournamentHeader report.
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
        /// Subreport whose source InitializeComponent sets to a new TeamShort report.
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
        /// Subreport whose source InitializeComponent sets to a new PlayerTeamShort report.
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
        /// Subreport whose source InitializeComponent sets to a new TournamentTeams report.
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
        /// Cross-band shapes can span several bands, so their position depends on the layout rather
        /// than on any one band here.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        /// <summary>
        /// The expressions for these calculated fields come from the layout, not from code; the
        /// fields only give code a handle to them.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;
        /// <summary>
        /// Fetched with GetParameter rather than GetControl, and nothing in this class sets its
        /// value.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        /// <summary>
        /// The layout loads during construction, so the fields are filled before the constructor
        /// returns.
        /// </summary>
        public PPGoalScoringLeaders()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The initializer must be created before any lookup. Each subreport's ReportSource is set
        /// right after that subreport is fetched, because its field is null until then. The
        /// parameter and the calculated fields come last, through their own getters. A control
        /// added to the layout is reachable from code only after it gets a field here and a
        /// matching lookup.
        /// </summary>
        private void InitializeComponent()
        {
            var initializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.PPGoalScoringLeaders.repx");
            Detail = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = initializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = initializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            PageHeader = initializer.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            DetailReport = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            PageFooter = initializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            ReportHeader = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            Detail1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            GroupFooter2 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            Detail2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            DetailReport2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            Detail3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            DetailReport3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            GroupFooter1 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            xrTable1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell6 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell7 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            xrTableCell3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell9 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            xrTableCell10 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            Detail4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            DetailReport4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            lblPlayerId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerId");
            Detail5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            DetailReport5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            xrTable2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            teamShort = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShort");
            teamShort.ReportSource = new RENTELIO.Reports.Tournament.Common.TeamShort();
            xrTableRow2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell8 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            xrTableCell14 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            xrTableCell15 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            xrTableCell16 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            xrTableCell17 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            xrTableCell18 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            xrTableCell19 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            xrTableCell22 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            xrTableCell11 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            xrLabel1 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            xrLabel2 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            xrLabel4 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            lblTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
            xrLabel3 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            xrLabel5 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            xrLabel8 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            xrLabel11 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
            Detail6 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            teamShortPlayer = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShortPlayer");
            teamShortPlayer.ReportSource = new RENTELIO.Reports.Tournament.Common.PlayerTeamShort();
            xrTable3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            xrTableCell29 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            xrTableCell47 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            xrTableCell30 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            xrTableCell31 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            xrTableCell32 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            xrTableCell12 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            lblPlayerTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerTeamId");
            xrLabel18 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
            xrLabel19 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");
            xrLabel20 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
            xrLabel6 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            tournamentTeams = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
            tournamentTeams.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            xrTable4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            xrLabel7 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            xrTableRow4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            xrTableRow5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            xrTableCell25 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            xrTableCell38 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            xrTableCell26 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            xrTableCell42 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            xrTableCell45 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            xrTableCell39 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            xrTableCell13 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            xrTableCell20 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            xrCrossBandBox1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            xrCrossBandLine2 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
            xrCrossBandLine1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
            ReportName = initializer.GetParameter("ReportName");
            PlayerName = initializer.GetCalculatedField("PlayerName");
            PlayerPlusMinus = initializer.GetCalculatedField("PlayerPlusMinus");
            PlayerTeamPlusMinus = initializer.GetCalculatedField("PlayerTeamPlusMinus");
        }
    }
}
