namespace RENTELIO.Reports.Game.Common
{
    /// <summary>
    /// The jersey number of a player taking a faceoff.
    /// </summary>
    public class PlayerJerseyNo : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;

        public PlayerJerseyNo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of PlayerJerseyNo.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Common.PlayerJerseyNo.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
        }
    }
}
