/*
 * Leaderboard report whose bands, controls and ReportName parameter are fetched from an embedded
 * .repx layout when it is built. The two subreport controls each get a fresh TournamentHeader or
 * TournamentTeams report, so no two instances share a subreport object.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    /// <summary>
    /// Defensemen by goals.
    /// </summary>
    public class DefensemenGoalScoringLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        /// <summary>
        /// A subreport control despite its name; it prints the TournamentHeader report.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRSubreport tournamentTeams;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        public DefensemenGoalScoringLeaders()
        {
            // Until this runs, every band, control and parameter field is null.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of DefensemenGoalScoringLeaders.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.DefensemenGoalScoringLeaders.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.PageHeader = resources.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.tournamentTeams = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
            this.tournamentTeams.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            this.ReportName = resources.GetParameter("ReportName");
        }
    }
}
