#pragma warning disable 1591

namespace RENTELIO.Reports.Tournament.Teams {
    public class Rosters : DevExpress.XtraReports.UI.XtraReport {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport11;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport12;
        private DevExpress.XtraReports.UI.XRLabel lblTeamName;
        private DevExpress.XtraReports.UI.DetailBand Detail12;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport13;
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
        private DevExpress.XtraReports.UI.DetailBand Detail14;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell NationalityClub;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblShowExemption;
        private DevExpress.XtraReports.UI.XRLabel lblShowNationality;
        private DevExpress.XtraReports.UI.XRLabel lblShowClub;
        private DevExpress.XtraReports.UI.XRLabel lblNationality;
        private DevExpress.XtraReports.UI.XRLabel lblClub;
        private DevExpress.XtraReports.UI.XRLabel lblExemption;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.DetailBand Detail13;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine4;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine3;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerNatClub;
        private DevExpress.XtraReports.UI.CalculatedField test;
        private DevExpress.XtraReports.UI.CalculatedField OfficialName;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        public Rosters() {
            InitializeComponent();
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer d = new DevExpress.XtraReports.ReportInitializer((DevExpress.XtraReports.UI.XtraReport)this,
                "RENTELIO.Reports.Tournament.Teams.Rosters.repx");
            this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = d.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.PageFooter = d.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.DetailReport5 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            this.xrTable4 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            this.xrLabel7 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            this.xrTableRow4 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            this.xrTableCell25 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            this.xrTableCell38 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            this.xrTableCell26 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            this.xrTableCell42 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            this.xrTableCell45 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            this.xrTableCell39 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            this.Detail6 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            this.DetailReport11 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport11");
            this.DetailReport12 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport12");
            this.lblTeamName = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamName");
            this.ReportHeader = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            ((DevExpress.XtraReports.UI.SubreportBase)(this.ReportHeader)).ReportSource = new RENTELIO.Reports.Tournament.Common.RosterHeader();
            this.Detail12 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail12");
            this.DetailReport13 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport13");
            this.GroupFooter1 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrTable1 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            this.xrTableRow1 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            this.xrTableCell1 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            this.xrTableCell4 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            this.xrTableCell2 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            this.xrTableCell5 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            this.xrTableCell6 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            this.xrTableCell7 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            this.xrTableCell3 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            this.xrTableCell9 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            this.xrTableCell10 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            this.Detail14 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail14");
            this.xrTable2 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            this.xrTableRow2 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            this.xrTableCell8 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            this.xrTableCell15 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            this.xrTableCell11 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            this.xrTableCell16 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            this.xrTableCell17 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            this.xrTableCell18 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            this.xrTableCell19 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            this.NationalityClub = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("NationalityClub");
            this.xrTableCell12 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            this.xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrLabel4 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.lblShowExemption = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblShowExemption");
            this.lblShowNationality = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblShowNationality");
            this.lblShowClub = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblShowClub");
            this.lblNationality = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblNationality");
            this.lblClub = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblClub");
            this.lblExemption = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblExemption");
            this.xrLine2 = d.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine2");
            this.xrLine1 = d.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine1");
            this.xrLabel6 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.xrLabel5 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            this.xrLabel3 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.xrLabel2 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.Detail13 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail13");
            this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.GroupFooter2 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.xrTable3 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            this.xrTableRow6 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow6");
            this.xrTableRow3 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            this.xrTableCell27 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell27");
            this.xrTableCell21 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21");
            this.xrTableCell24 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            this.xrTableCell14 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            this.xrTableCell22 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.xrTable5 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable5");
            this.xrTableRow5 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            this.xrTableCell23 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23");
            this.xrTableCell13 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            this.xrTableCell20 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            this.xrLine3 = d.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine3");
            this.xrCrossBandLine4 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine4");
            this.xrCrossBandLine3 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine3");
            this.xrCrossBandLine2 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
            this.xrCrossBandLine1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
            this.ReportName = d.GetParameter("ReportName");
            this.PlayerName = d.GetCalculatedField("PlayerName");
            this.PlayerNatClub = d.GetCalculatedField("PlayerNatClub");
            this.test = d.GetCalculatedField("test");
            this.OfficialName = d.GetCalculatedField("OfficialName");
        }

        #endregion
    }
}
#pragma warning restore 1591
