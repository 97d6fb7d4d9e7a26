/*
 * Report built from the embedded OfficialGameReport.repx; its constructor calls
 * InitializeComponent, which binds each field to the layout control of the same name and then sets
 * two subreport sources, a new GameHeader in ReportHeader and a new PeriodEvents in PeriodEvents,
 * so no two instances share subreport objects.
 */
namespace RENTELIO.Reports.Game.GameReport
{
    /// <summary>
    /// The official game report: the game header and the events of each period.
    /// </summary>
    public class OfficialGameReport : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRSubreport PeriodEvents;

        public OfficialGameReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of OfficialGameReport.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.GameReport.OfficialGameReport.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.PeriodEvents = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PeriodEvents");
            this.PeriodEvents.ReportSource = new PeriodEvents();
        }
    }
}
