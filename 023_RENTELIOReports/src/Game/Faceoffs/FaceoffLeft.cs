/*
 * Sets up the report that FaceoffChart uses as its FaceoffsLeft subreport. It loads the layout
 * from an embedded resource and binds bands, labels, a cross-band box, the pPeriod parameter and
 * four calculated fields by name.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Faceoffs {
    public class FaceoffLeft : XtraReport {
        public FaceoffLeft() {
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// PlayerRight and PlayerLeft each get their own new PlayerJerseyNo instance, so the two
        /// subreports never share one report object.
        /// </summary>
        private void InitializeComponent() {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Faceoffs.FaceoffLeft.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.xrLabel8 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.PlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerRight");
            this.PlayerRight.ReportSource = new Common.PlayerJerseyNo();
            this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.PlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerLeft");
            this.PlayerLeft.ReportSource = new Common.PlayerJerseyNo();
            this.lblPlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerLeft");
            this.lblPlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerRight");
            this.xrLabel6 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.xrLabel5 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            this.xrCrossBandBox1 = resources.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            this.pPeriod = resources.GetParameter("pPeriod");
            this.ScoredBy = resources.GetCalculatedField("ScoredBy");
            this.ShotLabel = resources.GetCalculatedField("ShotLabel");
            this.TotalHome = resources.GetCalculatedField("TotalHome");
            this.TotalGuest = resources.GetCalculatedField("TotalGuest");
        }
        /// <summary>
        /// These fields are null until InitializeComponent assigns them, which the constructor does
        /// first.
        /// </summary>
        DetailBand Detail;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        DetailReportBand DetailReport;
        DetailBand Detail1;
        DetailReportBand DetailReport1;
        GroupFooterBand GroupFooter1;
        XRLabel xrLabel1;
        XRLabel xrLabel15;
        XRLabel xrLabel2;
        XRLabel xrLabel8;
        DetailBand Detail2;
        DetailReportBand DetailReport2;
        GroupFooterBand GroupFooter2;
        DetailBand Detail3;
        XRLabel xrLabel4;
        XRSubreport PlayerRight;
        XRLabel xrLabel3;
        XRSubreport PlayerLeft;
        XRLabel lblPlayerLeft;
        XRLabel lblPlayerRight;
        XRLabel xrLabel6;
        XRLabel xrLabel5;
        XRCrossBandBox xrCrossBandBox1;
        CalculatedField ScoredBy;
        CalculatedField ShotLabel;
        CalculatedField TotalHome;
        CalculatedField TotalGuest;
        Parameter pPeriod;
        #endregion
    }
}
