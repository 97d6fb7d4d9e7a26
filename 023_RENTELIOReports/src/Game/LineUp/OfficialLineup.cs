namespace RENTELIO.Reports.Game.LineUp
{
    /// <summary>
    /// The official line-up: the game header and the lines of the team.
    /// </summary>
    public class OfficialLineup : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.XRSubreport Lineup;

        public OfficialLineup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of OfficialLineup.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.OfficialLineup.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.Lineup = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Lineup");
            this.Lineup.ReportSource = new LineupGuest();
        }
    }
}
