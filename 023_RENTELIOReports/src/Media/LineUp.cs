/*
 * Builds the media line-up from its layout: the constructor binds the bands and three slots by
 * name, puts a HeaderAttendance in the header slot and a LineUp_Team in each team slot.
 */
namespace RENTELIO.Reports.Media
{
    /// <summary>
    /// The media line-up: the header with attendance and the line-ups of both teams.
    /// </summary>
    public class LineUp : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport Header;
        /// <summary>
        /// Gets its own LineUp_Team instance, separate from the one in GuestTeam.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport HomeTeam;
        private DevExpress.XtraReports.UI.XRSubreport GuestTeam;

        public LineUp()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of LineUp.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.LineUp.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.Header = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Header");
            this.Header.ReportSource = new Common.HeaderAttendance();
            this.HomeTeam = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomeTeam");
            this.HomeTeam.ReportSource = new LineUp_Team();
            this.GuestTeam = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestTeam");
            this.GuestTeam.ReportSource = new LineUp_Team();
        }
    }
}
