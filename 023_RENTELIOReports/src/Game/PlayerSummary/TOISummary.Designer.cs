namespace RENTELIO.Reports.Game.PlayerSummary
{
    using DevExpress.XtraReports.UI;
    
    
    public partial class TOISummary : DevExpress.XtraReports.UI.XtraReport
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
        
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        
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
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayPlayerName;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayFO;
        
        private DevExpress.XtraReports.UI.CalculatedField DisplayPart;
        
        private DevExpress.XtraReports.UI.CalculatedField PositionType;
        
        private DevExpress.XtraReports.Parameters.Parameter ReportName;
        
        public TOISummary()
        {
            this.InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.PlayerSummary.TOISummary.repx");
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
            xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            xrTable2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            xrTableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableRow7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow7");
            xrTableCell10 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            xrTableCell11 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell15 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            xrTableCell14 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            xrTableCell17 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            xrTableCell19 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            xrTableCell12 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            xrTableCell45 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            xrTableCell43 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell43");
            xrTableCell46 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell46");
            xrTableCell47 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            xrTableCell48 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell48");
            xrTableCell49 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell49");
            xrTableCell50 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell50");
            xrTableCell51 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell51");
            xrTableCell52 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell52");
            xrTableCell53 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell53");
            xrTableCell13 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            xrTableCell18 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            xrTableCell54 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell54");
            Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            DetailReport5 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            Detail6 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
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
            xrTableCell44 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell44");
            xrTableCell56 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell56");
            xrTableCell57 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell57");
            xrTable3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            xrTableCell25 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            ReportName = resources.GetParameter("ReportName");
            DisplayPlayerName = resources.GetCalculatedField("DisplayPlayerName");
            DisplayFO = resources.GetCalculatedField("DisplayFO");
            DisplayPart = resources.GetCalculatedField("DisplayPart");
            PositionType = resources.GetCalculatedField("PositionType");
        }
    }
}
