/*
 * Sets up the report that FaceoffChart uses as its FaceoffsRight subreport. It loads the layout
 * from an embedded resource and binds bands, labels, a cross-band box, the pPeriod parameter and
 * six calculated fields by name.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Faceoffs {
    public class FaceoffRight : XtraReport {
        public FaceoffRight() {
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// This report binds Home/Guest totals for Left and Right but none for Neutral. PlayerLeft
        /// and PlayerRight each receive a separate new PlayerJerseyNo instance.
        /// </summary>
        private void InitializeComponent() {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Faceoffs.FaceoffRight.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            this.Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            this.DetailReport4 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            this.GroupFooter1 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.xrLabel8 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.Detail5 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            this.DetailReport5 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            this.Detail6 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            this.lblPlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerRight");
            this.lblPlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerLeft");
            this.PlayerLeft = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerLeft");
            this.PlayerLeft.ReportSource = new Common.PlayerJerseyNo();
            this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            this.PlayerRight = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PlayerRight");
            this.PlayerRight.ReportSource = new Common.PlayerJerseyNo();
            this.xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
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
        }
        /// <summary>
        /// All fields stay null until InitializeComponent fills them during construction.
        /// </summary>
        DetailBand Detail;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        DetailReportBand DetailReport3;
        DetailBand Detail4;
        DetailReportBand DetailReport4;
        GroupFooterBand GroupFooter1;
        GroupFooterBand GroupFooter2;
        XRLabel xrLabel15;
        XRLabel xrLabel2;
        XRLabel xrLabel8;
        XRLabel xrLabel1;
        DetailBand Detail5;
        DetailReportBand DetailReport5;
        DetailBand Detail6;
        XRLabel lblPlayerRight;
        XRLabel lblPlayerLeft;
        XRSubreport PlayerLeft;
        XRLabel xrLabel3;
        XRSubreport PlayerRight;
        XRLabel xrLabel4;
        XRLabel xrLabel5;
        XRLabel xrLabel6;
        XRCrossBandBox xrCrossBandBox1;
        CalculatedField ScoredBy;
        CalculatedField ShotLabel;
        CalculatedField TotalHomeLeft;
        CalculatedField TotalGuestLeft;
        CalculatedField TotalHomeRight;
        CalculatedField TotalGuestRight;
        Parameter pPeriod;
        #endregion
    }
}
