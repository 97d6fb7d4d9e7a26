#pragma warning disable 1591

using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Shots {
    public class Goals : global::DevExpress.XtraReports.UI.XtraReport {
        private global::DevExpress.XtraReports.UI.DetailBand Detail;
        private global::DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private global::DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private XRPictureBox imgGoal;

        public Goals() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            global::DevExpress.XtraReports.ReportInitializer d = new global::DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Shots.Goals.repx");
            Detail = d.GetControl<DetailBand>("Detail");
            TopMargin = d.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = d.GetControl<BottomMarginBand>("BottomMargin");
            imgGoal = d.GetControl<XRPictureBox>("imgGoal");
        }
    }
}

#pragma warning restore 1591
