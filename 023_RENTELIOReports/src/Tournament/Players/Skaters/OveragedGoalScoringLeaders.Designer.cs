namespace RENTELIO.Reports.Tournament.Players.Skaters {
    using DevExpress.XtraReports.UI;

    /// <summary>
    /// DevExpress Report Designer.
    /// Open in the Visual Studio Designer to view and modify.
    /// </summary>
    public class OveragedGoalScoringLeaders : DevExpress.XtraReports.UI.XtraReport {

        private DevExpress.XtraReports.UI.DetailBand Detail;

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;

        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;

        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;

        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

        private XRSubreport ReportHeader;

        private DetailBand Detail1;

        private DetailReportBand DetailReport1;

        private GroupFooterBand GroupFooter2;

        private DetailBand Detail2;

        private DetailReportBand DetailReport2;

        private DetailBand Detail3;

        private DetailReportBand DetailReport3;

        private GroupFooterBand GroupFooter1;

        private XRTable xrTable1;

        private XRTableRow xrTableRow1;

        private XRTableCell xrTableCell1;

        private XRTableCell xrTableCell4;

        private XRTableCell xrTableCell2;

        private XRTableCell xrTableCell48;

        private XRTableCell xrTableCell5;

        private XRTableCell xrTableCell6;

        private XRTableCell xrTableCell7;

        private XRTableCell xrTableCell3;

        private XRTableCell xrTableCell12;

        private DetailBand Detail4;

        private DetailReportBand DetailReport4;

        private XRLabel lblPlayerId;

        private DetailBand Detail5;

        private DetailReportBand DetailReport5;

        private XRTable xrTable2;

        private XRSubreport teamShort;

        private XRTableRow xrTableRow2;

        private XRTableCell xrTableCell8;

        private XRTableCell xrTableCell14;

        private XRTableCell xrTableCell15;

        private XRTableCell xrTableCell49;

        private XRTableCell xrTableCell16;

        private XRTableCell xrTableCell17;

        private XRTableCell xrTableCell18;

        private XRTableCell xrTableCell19;

        private XRTableCell xrTableCell20;

        private XRLabel xrLabel1;

        private XRLabel xrLabel2;

        private XRLabel xrLabel4;

        private XRLabel lblTeamId;

        private XRLabel xrLabel3;

        private XRLabel xrLabel5;

        private XRLabel xrLabel8;

        private XRLabel xrLabel9;

        private DetailBand Detail6;

        private XRSubreport teamShortPlayer;

        private XRTable xrTable3;

        private XRTableRow xrTableRow3;

        private XRTableCell xrTableCell29;

        private XRTableCell xrTableCell47;

        private XRTableCell xrTableCell30;

        private XRTableCell xrTableCell31;

        private XRTableCell xrTableCell32;

        private XRLabel lblPlayerTeamId;

        private XRLabel xrLabel18;

        private XRLabel xrLabel19;

        private XRLabel xrLabel20;

        private XRLabel xrLabel6;

        private XRSubreport tournamentTeams;

        private XRTable xrTable4;

        private XRLabel xrLabel7;

        private XRTableRow xrTableRow4;

        private XRTableCell xrTableCell25;

        private XRTableCell xrTableCell38;

        private XRTableCell xrTableCell26;

        private XRTableCell xrTableCell42;

        private XRTableCell xrTableCell45;

        private XRTableCell xrTableCell39;

        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;

        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;

        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;

        public OveragedGoalScoringLeaders() {
            InitializeComponent();

        }

        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer d = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.OveragedGoalScoringLeaders.repx");
            this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = d.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.PageFooter = d.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.ReportHeader = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.GroupFooter2 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.Detail3 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.DetailReport3 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            this.GroupFooter1 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrTable1 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            this.xrTableRow1 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            this.xrTableCell1 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            this.xrTableCell4 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            this.xrTableCell2 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            this.xrTableCell48 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell48");
            this.xrTableCell5 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            this.xrTableCell6 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            this.xrTableCell7 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            this.xrTableCell3 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            this.xrTableCell12 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            this.Detail4 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            this.DetailReport4 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            this.lblPlayerId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerId");
            this.Detail5 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            this.DetailReport5 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            this.xrTable2 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            this.teamShort = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShort");
            teamShort.ReportSource = new RENTELIO.Reports.Tournament.Common.TeamShort();
            this.xrTableRow2 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            this.xrTableCell8 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            this.xrTableCell14 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            this.xrTableCell15 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            this.xrTableCell49 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell49");
            this.xrTableCell16 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            this.xrTableCell17 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            this.xrTableCell18 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            this.xrTableCell19 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            this.xrTableCell20 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            this.xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrLabel2 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.xrLabel4 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.lblTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
            this.xrLabel3 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.xrLabel5 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            this.xrLabel8 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            this.xrLabel9 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel9");
            this.Detail6 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            this.teamShortPlayer = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShortPlayer");
            teamShortPlayer.ReportSource = new RENTELIO.Reports.Tournament.Common.PlayerTeamShort();
            this.xrTable3 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            this.xrTableRow3 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            this.xrTableCell29 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            this.xrTableCell47 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            this.xrTableCell30 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            this.xrTableCell31 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            this.xrTableCell32 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            this.lblPlayerTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerTeamId");
            this.xrLabel18 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
            this.xrLabel19 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");
            this.xrLabel20 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
            this.xrLabel6 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.tournamentTeams = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
            tournamentTeams.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            this.xrTable4 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            this.xrLabel7 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            this.xrTableRow4 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            this.xrTableCell25 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            this.xrTableCell38 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            this.xrTableCell26 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            this.xrTableCell42 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            this.xrTableCell45 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            this.xrTableCell39 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            this.xrCrossBandBox1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            this.xrCrossBandLine2 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
            this.xrCrossBandLine1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
            this.ReportName = d.GetParameter("ReportName");
            this.PlayerName = d.GetCalculatedField("PlayerName");
            this.PlayerPlusMinus = d.GetCalculatedField("PlayerPlusMinus");
            this.PlayerTeamPlusMinus = d.GetCalculatedField("PlayerTeamPlusMinus");
        }

        
    }
}
