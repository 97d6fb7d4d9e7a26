namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public class FaceoffLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        public FaceoffLeaders()
        {
            InitializeComponent();
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.FaceoffLeaders.repx");
            Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            PageHeader = resources.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            PageFooter = resources.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            ((DevExpress.XtraReports.UI.SubreportBase)(this.ReportHeader)).ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            xrTable1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            xrTableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell12 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            xrTableCell13 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            xrTableCell9 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            DetailReport4 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            lblPlayerId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerId");
            Detail5 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            DetailReport5 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            xrTable2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            teamShort = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShort");
            ((DevExpress.XtraReports.UI.SubreportBase)(this.teamShort)).ReportSource = new RENTELIO.Reports.Tournament.Common.TeamShort();
            xrTableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell8 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            xrTableCell14 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            xrTableCell15 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            xrTableCell16 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            xrTableCell17 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            xrTableCell18 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            xrTableCell19 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            xrTableCell20 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            xrTableCell21 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21");
            xrTableCell22 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            xrTableCell24 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            lblTeamId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
            xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            xrLabel5 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            xrLabel8 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            xrLabel9 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel9");
            xrLabel10 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel10");
            xrLabel11 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
            Detail6 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            teamShortPlayer = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShortPlayer");
            ((DevExpress.XtraReports.UI.SubreportBase)(this.teamShortPlayer)).ReportSource = new RENTELIO.Reports.Tournament.Common.PlayerTeamShort();
            xrTable3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            xrTableCell29 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            xrTableCell47 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            xrTableCell30 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            xrTableCell31 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            xrTableCell32 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            xrTableCell33 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell33");
            xrTableCell34 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell34");
            lblPlayerTeamId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerTeamId");
            xrLabel18 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
            xrLabel19 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");
            xrLabel20 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
            xrLabel21 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel21");
            xrLabel22 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel22");
            xrLabel6 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            tournamentTeams = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
            ((DevExpress.XtraReports.UI.SubreportBase)(this.tournamentTeams)).ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            xrTable4 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            xrLabel7 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            xrTableRow4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            xrTableRow5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            xrTableCell25 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            xrTableCell38 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            xrTableCell26 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            xrTableCell42 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            xrTableCell45 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            xrTableCell39 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            xrTableCell44 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell44");
            xrTableCell27 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell27");
            xrTableCell28 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell28");
            xrTableCell41 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell41");
            xrCrossBandBox1 = resources.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            xrCrossBandLine2 = resources.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
            xrCrossBandLine1 = resources.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
            ReportName = resources.GetParameter("ReportName");
            PlayerName = resources.GetCalculatedField("PlayerName");
            PlayerPlusMinus = resources.GetCalculatedField("PlayerPlusMinus");
            PlayerTeamPlusMinus = resources.GetCalculatedField("PlayerTeamPlusMinus");
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;        
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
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
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerId;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRSubreport teamShort;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRSubreport teamShortPlayer;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerTeamId;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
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
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;
    }
}
