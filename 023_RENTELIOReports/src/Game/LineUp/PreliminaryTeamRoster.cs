/*
 * Builds the preliminary team roster from its layout: the constructor binds the bands, the header
 * slot and four team slots by name, then fills each slot with a new report. The player and
 * official slots use the TeamRoster reports, not the game-sheet ones of the same names.
 */
namespace RENTELIO.Reports.Game.LineUp
{
    /// <summary>
    /// The preliminary team roster: the game header and the players and officials of both teams.
    /// </summary>
    public class PreliminaryTeamRoster : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.XRSubreport HomePlayers;
        private DevExpress.XtraReports.UI.XRSubreport GuestPlayers;
        private DevExpress.XtraReports.UI.XRSubreport HomeOfficials;
        private DevExpress.XtraReports.UI.XRSubreport GuestOfficials;

        public PreliminaryTeamRoster()
        {
            // Fields are null before this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fetches the bands and controls of PreliminaryTeamRoster.repx by name; the names must match the layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.PreliminaryTeamRoster.repx");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.HomePlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomePlayers");
            this.HomePlayers.ReportSource = new TeamRoster.TeamPlayers();
            this.GuestPlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestPlayers");
            this.GuestPlayers.ReportSource = new TeamRoster.TeamPlayers();
            this.HomeOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomeOfficials");
            this.HomeOfficials.ReportSource = new TeamRoster.TeamOfficials();
            this.GuestOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestOfficials");
            this.GuestOfficials.ReportSource = new TeamRoster.TeamOfficials();
        }
    }
}
