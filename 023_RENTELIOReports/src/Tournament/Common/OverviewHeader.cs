/*
 * Ties a report class to a layout stored in an embedded .repx resource, and exposes that layout's
 * bands, table, cells, pictures, labels, one parameter and three calculated fields as typed
 * fields. The constructor runs InitializeComponent, which fetches each element by name. Nothing
 * else in the class reads or changes these fields.
 */
namespace RENTELIO.Reports.Tournament.Common {
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    
    public class OverviewHeader : ImageReportBase {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRPictureBox imgOrganizer;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPictureBox imgTournament;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.CalculatedField IncludingGame;
        private DevExpress.XtraReports.UI.CalculatedField IncludingDates;
        private DevExpress.XtraReports.UI.CalculatedField SeasonLabel;
        private DevExpress.XtraReports.Parameters.Parameter pReportHeader;
        
        public OverviewHeader() {
            // This is the only place the fields are assigned, so they are filled once, when the
            // report is created.
            InitializeComponent();
        }
        
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer reportInitializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Common.OverviewHeader.repx");
            Detail = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            Detail1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            xrTable1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell4 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell5 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell6 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            imgOrganizer = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRPictureBox>("imgOrganizer");
            xrLabel3 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            xrLabel22 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel22");
            xrLabel4 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            xrLabel1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            imgTournament = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRPictureBox>("imgTournament");
            xrLabel5 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            pReportHeader = reportInitializer.GetParameter("pReportHeader");
            IncludingGame = reportInitializer.GetCalculatedField("IncludingGame");
            IncludingDates = reportInitializer.GetCalculatedField("IncludingDates");
            SeasonLabel = reportInitializer.GetCalculatedField("SeasonLabel");
        }
    }
}
