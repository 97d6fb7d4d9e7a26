/*
 * Sets up the report that FaceoffChart uses as its FaceoffsNeutral subreport. It loads the layout
 * from an embedded resource and binds bands, labels, a cross-band box, the pPeriod parameter and
 * eight calculated fields by name.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Faceoffs {
    public class FaceoffNeutral : XtraReport {
        public FaceoffNeutral() {
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// The calculated fields come in Home/Guest pairs for Left, Right and Neutral. Both player
        /// subreports get separate new PlayerJerseyNo instances.
        /// </summary>
        private void InitializeComponent() {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Faceoffs.FaceoffNeutral.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.PlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerLeft");
            this.PlayerLeft.ReportSource = new Common.PlayerJerseyNo();
            this.PlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerRight");
            this.PlayerRight.ReportSource = new Common.PlayerJerseyNo();
            this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.lblPlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerLeft");
            this.lblPlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerRight");
            this.xrLabel5 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            this.xrLabel6 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.xrCrossBandBox1 = resources.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            this.pPeriod = resources.GetParameter("pPeriod");
            this.ScoredBy = resources.GetCalculatedField("ScoredBy");
            this.ShotLabel = resources.GetCalculatedField("ShotLabel");
            this.TotalHomeLeft = resources.GetCalculatedField("TotalHomeLeft");
            this.TotalGuestLeft = resources.GetCalculatedField("TotalGuestLeft");
            this.TotalHomeRight = resources.GetCalculatedField("TotalHomeRight");
            this.TotalGuestRight = resources.GetCalculatedField("TotalGuestRight");
            this.TotalHomeNeutral = resources.GetCalculatedField("TotalHomeNeutral");
            this.TotalGuestNeutral = resources.GetCalculatedField("TotalGuestNeutral");
        }
        /// <summary>
        /// Each field gets its value once, from the constructor's call to InitializeComponent,
        /// before the report can be used.
        /// </summary>
        DetailBand Detail;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        DetailReportBand DetailReport;
        DetailBand Detail1;
        DetailReportBand DetailReport1;
        GroupFooterBand GroupFooter2;
        GroupFooterBand GroupFooter1;
        XRLabel xrLabel2;
        XRLabel xrLabel1;
        XRLabel xrLabel15;
        DetailBand Detail2;
        DetailReportBand DetailReport2;
        DetailBand Detail3;
        XRSubreport PlayerLeft;
        XRSubreport PlayerRight;
        XRLabel xrLabel3;
        XRLabel xrLabel4;
        XRLabel lblPlayerLeft;
        XRLabel lblPlayerRight;
        XRLabel xrLabel5;
        XRLabel xrLabel6;
        XRCrossBandBox xrCrossBandBox1;
        CalculatedField ScoredBy;
        CalculatedField ShotLabel;
        CalculatedField TotalHomeLeft;
        CalculatedField TotalGuestLeft;
        CalculatedField TotalHomeRight;
        CalculatedField TotalGuestRight;
        CalculatedField TotalHomeNeutral;
        CalculatedField TotalGuestNeutral;
        Parameter pPeriod;
        #endregion
    }
}
