namespace RENTELIO.Reports.Game.PlayerSummary
{
    using DevExpress.XtraReports.UI;
    
    
    public partial class PlayerSummary : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport7;
        
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        
        private DevExpress.XtraReports.UI.DetailBand Detail8;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport8;
        
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        
        private DevExpress.XtraReports.UI.DetailBand Detail9;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport9;
        
        private DevExpress.XtraReports.UI.DetailBand Detail10;
        
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayPlayerName;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayFO;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayPart;
        
        private DevExpress.XtraReports.Parameters.Parameter ReportName;
        
        public PlayerSummary()
        {
            this.InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.PlayerSummary.PlayerSummary.repx");
            Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            PageHeader = resources.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            DetailReport7 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport7");
            xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            xrTable2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            xrTableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell10 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            xrTableCell11 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell15 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            xrTableCell12 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            xrTableCell14 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            xrTableCell31 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            xrTableCell17 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            xrTableCell13 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            xrTableCell19 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            xrTableCell18 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            DetailReport4 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            Detail5 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            xrTable1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            xrTableCell9 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            xrTableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell16 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            xrTableCell8 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            xrTableCell41 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell41");
            xrTableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell20 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            xrTableCell4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTable3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            xrTableCell25 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            Detail8 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail8");
            DetailReport8 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport8");
            GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            xrTable5 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable5");
            xrTableRow5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            xrTableCell32 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            xrTableCell33 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell33");
            xrTableCell34 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell34");
            xrTableCell35 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell35");
            xrTableCell36 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell36");
            xrTableCell37 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell37");
            xrTableCell38 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            xrTableCell39 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            xrTableCell40 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell40");
            Detail9 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail9");
            DetailReport9 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport9");
            Detail10 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail10");
            xrTable4 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            xrTableRow4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            xrTableCell21 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21");
            xrTableCell22 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            xrTableCell23 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23");
            xrTableCell24 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            xrTableCell26 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            xrTableCell27 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell27");
            xrTableCell28 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell28");
            xrTableCell29 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            xrTableCell30 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            xrTable6 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable6");
            xrTableRow6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow6");
            xrTableCell42 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            ReportName = resources.GetParameter("ReportName");
            DisplayPlayerName = resources.GetCalculatedField("DisplayPlayerName");
            DisplayFO = resources.GetCalculatedField("DisplayFO");
            DisplayPart = resources.GetCalculatedField("DisplayPart");
        }
    }
}
