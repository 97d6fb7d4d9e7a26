namespace RENTELIO.Reports.Game.Common
{
    /// <summary>
    /// A player of an event in bold: jersey number and name (the scorer of a goal).
    /// </summary>
    public class PlayerInfoBold : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;

        public PlayerInfoBold()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of PlayerInfoBold.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Common.PlayerInfoBold.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
        }
    }
}
