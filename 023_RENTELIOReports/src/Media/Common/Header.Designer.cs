namespace RENTELIO.Reports.Media.Common
{
    using DevExpress.XtraReports;

    partial class Header
    {
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Common.Header.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.imgTournament = resources.GetControl<DevExpress.XtraReports.UI.XRPictureBox>("imgTournament");
            this.imgGuestLogo = resources.GetControl<DevExpress.XtraReports.UI.XRPictureBox>("imgGuestLogo");
            this.imgHomeLogo = resources.GetControl<DevExpress.XtraReports.UI.XRPictureBox>("imgHomeLogo");
            this.xrTable1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            this.xrTableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            this.xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            this.xrTableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            this.xrTableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.table4 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("table4");
            this.tableRow5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow5");
            this.tableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell5");
            this.tableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell6");
            this.VerticalDetail = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail");
            this.table3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("table3");
            this.tableRow4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow4");
            this.tableCell4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell4");
            this.pReportHeader = resources.GetParameter("pReportHeader");
            this.Teams = resources.GetCalculatedField("Teams");
            this.Fullname = resources.GetCalculatedField("Fullname");
            this.SpectatorsLabel = resources.GetCalculatedField("SpectatorsLabel");
            this.DisplayGameDate = resources.GetCalculatedField("DisplayGameDate");
        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRPictureBox imgTournament;
        private DevExpress.XtraReports.UI.XRPictureBox imgGuestLogo;
        private DevExpress.XtraReports.UI.XRPictureBox imgHomeLogo;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.XRTable table4;
        private DevExpress.XtraReports.UI.XRTableRow tableRow5;
        private DevExpress.XtraReports.UI.XRTableCell tableCell5;
        private DevExpress.XtraReports.UI.XRTableCell tableCell6;
        private DevExpress.XtraReports.UI.VerticalDetailBand VerticalDetail;
        private DevExpress.XtraReports.UI.XRTable table3;
        private DevExpress.XtraReports.UI.XRTableRow tableRow4;
        private DevExpress.XtraReports.UI.XRTableCell tableCell4;
        private DevExpress.XtraReports.UI.CalculatedField Teams;
        private DevExpress.XtraReports.UI.CalculatedField Fullname;
        private DevExpress.XtraReports.UI.CalculatedField SpectatorsLabel;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGameDate;
        private DevExpress.XtraReports.Parameters.Parameter pReportHeader;
    }
}
