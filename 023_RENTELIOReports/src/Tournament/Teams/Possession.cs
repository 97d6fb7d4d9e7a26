/*
 * Team report loaded from an embedded .repx. Each report instance gets its own TournamentHeader
 * subreport. It has no page header band and no TournamentTeams subreport.
 */
namespace RENTELIO.Reports.Tournament.Teams
{
    /// <summary>
    /// Puck possession of each team.
    /// </summary>
    public class Possession : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Subreport control holding a fresh TournamentHeader for this instance.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        public Possession()
        {
            // Fields stay null until this call fetches them from the layout.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of Possession.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Teams.Possession.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.ReportName = resources.GetParameter("ReportName");
        }
    }
}
