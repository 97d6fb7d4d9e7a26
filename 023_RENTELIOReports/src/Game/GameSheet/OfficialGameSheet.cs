/*
 * Builds the official game sheet from a layout file: the constructor loads the embedded layout,
 * looks up its bands and subreport slots by name, and gives every slot a freshly made report to
 * print. Home and guest each get their own TeamPlayers and TeamOfficial instance.
 */
namespace RENTELIO.Reports.Game.GameSheet
{
    /// <summary>
    /// The official game sheet: the game header, the players and officials of both teams, the goalie
    /// changes and the penalty codes.
    /// </summary>
    public class OfficialGameSheet : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.XRSubreport HomePlayers;
        private DevExpress.XtraReports.UI.XRSubreport GuestPlayers;
        private DevExpress.XtraReports.UI.XRSubreport HomeOfficials;
        private DevExpress.XtraReports.UI.XRSubreport GuestOfficials;
        private DevExpress.XtraReports.UI.XRSubreport GoalieChanges;
        private DevExpress.XtraReports.UI.XRSubreport PenaltyCodes;

        public OfficialGameSheet()
        {
            // Must run first: every field stays null until this call binds it to the layout.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of OfficialGameSheet.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.GameSheet.OfficialGameSheet.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.HomePlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomePlayers");
            this.HomePlayers.ReportSource = new TeamPlayers();
            this.GuestPlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestPlayers");
            this.GuestPlayers.ReportSource = new TeamPlayers();
            this.HomeOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomeOfficials");
            this.HomeOfficials.ReportSource = new TeamOfficial();
            this.GuestOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestOfficials");
            this.GuestOfficials.ReportSource = new TeamOfficial();
            this.GoalieChanges = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GoalieChanges");
            this.GoalieChanges.ReportSource = new GKChanges();
            this.PenaltyCodes = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("PenaltyCodes");
            this.PenaltyCodes.ReportSource = new PenaltyCodes();
        }
    }
}
