/*
 * Builds the shot chart from its layout: the constructor binds the bands and three subreport slots
 * by name and gives each slot a new report: a GameHeader, a ShotAnalysis and a Goals.
 */
namespace RENTELIO.Reports.Game.Shots
{
    /// <summary>
    /// The shot chart: the game header, the shot analysis and the goals.
    /// </summary>
    public class ShotChart : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.XRSubreport Analysis;
        private DevExpress.XtraReports.UI.XRSubreport GoalList;

        public ShotChart()
        {
            // Binds the layout; fields are null until then.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of ShotChart.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Shots.ShotChart.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.Analysis = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Analysis");
            this.Analysis.ReportSource = new ShotAnalysis();
            this.GoalList = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GoalList");
            this.GoalList.ReportSource = new Goals();
        }
    }
}
