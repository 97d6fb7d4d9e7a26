/*
 * Builds a report from a layout stored as an embedded resource, binding its bands, labels,
 * subreports, one parameter and seven calculated fields to typed fields by name. The constructor
 * runs InitializeComponent, which fetches each element and gives each of the five subreport
 * controls a new report as its source: GameHeader, FaceoffRight, FaceoffLeft, FaceoffNeutral and
 * HeadToHead.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Faceoffs {
    public class FaceoffChart : XtraReport {
        public FaceoffChart() {
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// Each lookup name must match an element in the loaded layout. A subreport's ReportSource
        /// is set right after that subreport is fetched, because the assignment writes to the
        /// control the lookup returned.
        /// </summary>
        private void InitializeComponent() {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Faceoffs.FaceoffChart.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = resources.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new Common.GameHeader();
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrLabel13 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel13");
            this.xrLabel12 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel12");
            this.xrLabel10 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel10");
            this.xrLabel14 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel14");
            this.xrLabel11 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
            this.xrLabel8 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            this.xrLabel7 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            this.xrLabel5 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            this.xrLabel9 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel9");
            this.xrLabel6 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.xrLabel16 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel16");
            this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            this.xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.FaceoffsRight = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("FaceoffsRight");
            this.FaceoffsRight.ReportSource = new FaceoffRight();
            this.lblPeriod = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPeriod");
            this.FaceoffsLeft = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("FaceoffsLeft");
            this.FaceoffsLeft.ReportSource = new FaceoffLeft();
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.FaceoffsNeutral = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("FaceoffsNeutral");
            this.FaceoffsNeutral.ReportSource = new FaceoffNeutral();
            this.xrLabel17 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel17");
            this.HeadToHead = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HeadToHead");
            this.HeadToHead.ReportSource = new HeadToHead();
            this.ReportName = resources.GetParameter("ReportName");
            this.DisplayResult = resources.GetCalculatedField("DisplayResult");
            this.DisplayFaceoffs = resources.GetCalculatedField("DisplayFaceoffs");
            this.PeriodLabel = resources.GetCalculatedField("PeriodLabel");
            this.DisplayGameTeam = resources.GetCalculatedField("DisplayGameTeam");
            this.PeriodFaceoffsHome = resources.GetCalculatedField("PeriodFaceoffsHome");
            this.PeriodFaceoffsGuest = resources.GetCalculatedField("PeriodFaceoffsGuest");
            this.periodTotalLabel = resources.GetCalculatedField("periodTotalLabel");
        }
        DetailBand Detail;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        PageHeaderBand PageHeader;
        DetailReportBand DetailReport;
        XRSubreport ReportHeader;
        DetailBand Detail1;
        DetailReportBand DetailReport1;
        GroupFooterBand GroupFooter1;
        XRLabel xrLabel13;
        XRLabel xrLabel12;
        XRLabel xrLabel10;
        XRLabel xrLabel14;
        XRLabel xrLabel11;
        XRLabel xrLabel8;
        XRLabel xrLabel7;
        XRLabel xrLabel5;
        XRLabel xrLabel9;
        XRLabel xrLabel6;
        DetailBand Detail2;
        DetailReportBand DetailReport2;
        DetailBand Detail3;
        XRLabel xrLabel16;
        XRLabel xrLabel15;
        XRLabel xrLabel4;
        XRLabel xrLabel3;
        XRLabel xrLabel2;
        XRSubreport FaceoffsRight;
        XRLabel lblPeriod;
        XRSubreport FaceoffsLeft;
        XRLabel xrLabel1;
        XRSubreport FaceoffsNeutral;
        XRLabel xrLabel17;
        XRSubreport HeadToHead;
        DevExpress.XtraReports.Parameters.Parameter ReportName;
        CalculatedField DisplayResult;
        CalculatedField DisplayFaceoffs;
        CalculatedField PeriodLabel;
        CalculatedField DisplayGameTeam;
        CalculatedField PeriodFaceoffsHome;
        CalculatedField PeriodFaceoffsGuest;
        CalculatedField periodTotalLabel;
        #endregion
    }
}
