#pragma warning disable 1591

namespace RENTELIO.Reports.Media
{
    public class LineUp_Team : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand TeamGKS;
        private DevExpress.XtraReports.UI.DetailReportBand TeamLines;
        private DevExpress.XtraReports.UI.DetailReportBand TeamExtraPlayers;
        private DevExpress.XtraReports.UI.DetailReportBand TeamOfficials;
        private DevExpress.XtraReports.UI.DetailReportBand MissingPlayers;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRSubreport sumTeamGks;
        private DevExpress.XtraReports.UI.XRTable table1;
        private DevExpress.XtraReports.UI.XRTableRow tableRow2;
        private DevExpress.XtraReports.UI.XRTableRow tableRow3;
        private DevExpress.XtraReports.UI.XRTableCell tableCell2;
        private DevExpress.XtraReports.UI.XRTableCell tableCell3;
        private DevExpress.XtraReports.UI.XRTableCell tableCell4;
        private DevExpress.XtraReports.UI.XRTableCell tableCell5;
        private DevExpress.XtraReports.UI.XRTableCell tableCell6;
        private DevExpress.XtraReports.UI.XRTableCell tableCell7;
        private DevExpress.XtraReports.UI.XRTableCell tableCell8;
        private DevExpress.XtraReports.UI.XRTableCell tableCell9;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail2;
        private DevExpress.XtraReports.UI.XRSubreport subTeamLines;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail1;
        private DevExpress.XtraReports.UI.XRSubreport subExtras;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell440;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell430;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail4;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail5;
        private DevExpress.XtraReports.UI.XRTable table2;
        private DevExpress.XtraReports.UI.XRTableRow tableRow1;
        private DevExpress.XtraReports.UI.XRTableCell tableCell11;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail6;
        private DevExpress.XtraReports.UI.XRSubreport subMissingPlayers;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail7;
        private DevExpress.XtraReports.UI.XRSubreport subreport1;
        private DevExpress.XtraReports.UI.CalculatedField OfficialDisplayname;
        private DevExpress.XtraReports.Parameters.Parameter GK1;
        private DevExpress.XtraReports.Parameters.Parameter GK2;
        private DevExpress.XtraReports.Parameters.Parameter RW;
        private DevExpress.XtraReports.Parameters.Parameter LW;
        private DevExpress.XtraReports.Parameters.Parameter CE;
        private DevExpress.XtraReports.Parameters.Parameter LD;
        private DevExpress.XtraReports.Parameters.Parameter RD;

        public LineUp_Team()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.LineUp_Team.repx");

            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.TeamGKS = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("TeamGKS");
            this.TeamLines = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("TeamLines");
            this.TeamExtraPlayers = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("TeamExtraPlayers");
            this.TeamOfficials = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("TeamOfficials");
            this.MissingPlayers = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("MissingPlayers");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.VerticalDetail = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail");
            this.GroupHeader1 = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader1");
            this.sumTeamGks = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("sumTeamGks");
            this.sumTeamGks.ReportSource = new RENTELIO.Reports.Media.LineUp_Team_GKs();
            this.table1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("table1");
            this.tableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow2");
            this.tableRow3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow3");
            this.tableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell2");
            this.tableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell3");
            this.tableCell4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell4");
            this.tableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell5");
            this.tableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell6");
            this.tableCell7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell7");
            this.tableCell8 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell8");
            this.tableCell9 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell9");
            this.VerticalDetail2 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail2");
            this.subTeamLines = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("subTeamLines");
            this.subTeamLines.ReportSource = new RENTELIO.Reports.Media.Team_Lines();
            this.VerticalDetail1 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail1");
            this.subExtras = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("subExtras");
            this.subExtras.ReportSource = new RENTELIO.Reports.Media.Team_Lines_Extra();
            this.VerticalDetail3 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail3");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.xrTable3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            this.xrTableRow19 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow19");
            this.xrTableCell440 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell440");
            this.xrTableCell430 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell430");
            this.VerticalDetail4 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail4");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.VerticalDetail5 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail5");
            this.table2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("table2");
            this.tableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow1");
            this.tableCell11 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell11");
            this.VerticalDetail6 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail6");
            this.subMissingPlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("subMissingPlayers");
            this.subMissingPlayers.ReportSource = new RENTELIO.Reports.Media.Team_Missing_Players();
            this.VerticalDetail7 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail7");
            this.subreport1 = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("subreport1");
            this.subreport1.ReportSource = new RENTELIO.Reports.Media.Team_Missing_Goalies();
            this.GK1 = resources.GetParameter("GK1");
            this.GK2 = resources.GetParameter("GK2");
            this.RW = resources.GetParameter("RW");
            this.LW = resources.GetParameter("LW");
            this.CE = resources.GetParameter("CE");
            this.LD = resources.GetParameter("LD");
            this.RD = resources.GetParameter("RD");
            this.OfficialDisplayname = resources.GetCalculatedField("OfficialDisplayname");
        }
    }
}
