namespace RENTELIO.Reports.Game.Common
{
    /// <summary>
    /// A player in short: jersey number and last name.
    /// </summary>
    public class PlayerInfoShort : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;

        public PlayerInfoShort()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of PlayerInfoShort.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Common.PlayerInfoShort.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
        }
    }
}
