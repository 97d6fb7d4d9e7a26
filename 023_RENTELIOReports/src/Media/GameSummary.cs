/*
 * Builds the media game summary from its layout: the constructor binds the bands and the Header,
 * Periods and Referees slots by name and gives each slot a new report from Common.
 */
namespace RENTELIO.Reports.Media
{
    /// <summary>
    /// The media game summary: the header, the periods and the referees.
    /// </summary>
    public class GameSummary : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport Header;
        private DevExpress.XtraReports.UI.XRSubreport Periods;
        private DevExpress.XtraReports.UI.XRSubreport Referees;

        public GameSummary()
        {
            // Must run before any field is used, since each field stays null until this call sets
            // it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of GameSummary.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.GameSummary.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.Header = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Header");
            this.Header.ReportSource = new Common.Header();
            this.Periods = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Periods");
            this.Periods.ReportSource = new Common.PeriodDisplay();
            this.Referees = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Referees");
            this.Referees.ReportSource = new Common.RefereesDisplay();
        }
    }
}
