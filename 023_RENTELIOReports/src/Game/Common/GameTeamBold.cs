namespace RENTELIO.Reports.Game.Common
{
    /// <summary>
    /// The short name of a team of the game, in bold.
    /// </summary>
    public class GameTeamBold : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;

        public GameTeamBold()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of GameTeamBold.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Common.GameTeamBold.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
        }
    }
}
