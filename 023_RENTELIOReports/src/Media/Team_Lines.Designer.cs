#pragma warning disable 1591

namespace RENTELIO.Reports.Media
{
    public class Team_Lines : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRSubreport SubLineRD;
        private DevExpress.XtraReports.UI.XRSubreport SubLineLD;
        private DevExpress.XtraReports.UI.XRSubreport SubLineRW;
        private DevExpress.XtraReports.UI.XRSubreport SubLineCE;
        private DevExpress.XtraReports.UI.XRSubreport SubLineLW;
        private DevExpress.XtraReports.UI.XRTable table2;
        private DevExpress.XtraReports.UI.XRTableRow tableRow2;
        private DevExpress.XtraReports.UI.XRTableRow tableRow4;
        private DevExpress.XtraReports.UI.XRTableRow tableRow5;
        private DevExpress.XtraReports.UI.XRTableRow tableRow6;
        private DevExpress.XtraReports.UI.XRTableRow tableRow7;
        private DevExpress.XtraReports.UI.XRTableRow tableRow8;
        private DevExpress.XtraReports.UI.XRTableCell tableCell2;
        private DevExpress.XtraReports.UI.XRTableCell tableCell10;
        private DevExpress.XtraReports.UI.XRTableCell tableCell11;
        private DevExpress.XtraReports.UI.XRTableCell tableCell12;
        private DevExpress.XtraReports.UI.XRTableCell tableCell13;
        private DevExpress.XtraReports.UI.XRTableCell tableCell14;
        private DevExpress.XtraReports.UI.XRTableCell tableCell15;
        private DevExpress.XtraReports.UI.XRTableCell tableCell16;
        private DevExpress.XtraReports.UI.XRTableCell tableCell17;
        private DevExpress.XtraReports.UI.XRTableCell tableCell18;
        private DevExpress.XtraReports.UI.XRTableCell tableCell19;
        private DevExpress.XtraReports.UI.XRTableCell tableCell20;
        private DevExpress.XtraReports.UI.CalculatedField Displayname;
        private DevExpress.XtraReports.Parameters.Parameter TeamId;
        private DevExpress.XtraReports.Parameters.Parameter Line;
        private DevExpress.XtraReports.Parameters.Parameter Pos;
        private DevExpress.XtraReports.Parameters.Parameter RD;
        private DevExpress.XtraReports.Parameters.Parameter LD;
        private DevExpress.XtraReports.Parameters.Parameter CE;
        private DevExpress.XtraReports.Parameters.Parameter LW;
        private DevExpress.XtraReports.Parameters.Parameter RW;

        public Team_Lines()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Team_Lines.repx");

            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.SubLineRD = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubLineRD");
            this.SubLineRD.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Player();
            this.SubLineLD = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubLineLD");
            this.SubLineLD.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Player();
            this.SubLineRW = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubLineRW");
            this.SubLineRW.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Player();
            this.SubLineCE = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubLineCE");
            this.SubLineCE.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Player();
            this.SubLineLW = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubLineLW");
            this.SubLineLW.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Player();
            this.table2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("table2");
            this.tableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow2");
            this.tableRow4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow4");
            this.tableRow5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow5");
            this.tableRow6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow6");
            this.tableRow7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow7");
            this.tableRow8 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow8");
            this.tableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell2");
            this.tableCell10 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell10");
            this.tableCell11 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell11");
            this.tableCell12 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell12");
            this.tableCell13 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell13");
            this.tableCell14 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell14");
            this.tableCell15 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell15");
            this.tableCell16 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell16");
            this.tableCell17 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell17");
            this.tableCell18 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell18");
            this.tableCell19 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell19");
            this.tableCell20 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell20");
            this.TeamId = resources.GetParameter("TeamId");
            this.Line = resources.GetParameter("Line");
            this.Pos = resources.GetParameter("Pos");
            this.RD = resources.GetParameter("RD");
            this.LD = resources.GetParameter("LD");
            this.CE = resources.GetParameter("CE");
            this.LW = resources.GetParameter("LW");
            this.RW = resources.GetParameter("RW");
            this.Displayname = resources.GetCalculatedField("Displayname");
        }
    }
}
