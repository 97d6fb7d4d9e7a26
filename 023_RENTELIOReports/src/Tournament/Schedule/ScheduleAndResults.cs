/*
 * Builds a tournament schedule and results report from an embedded layout and fills its computed
 * cells from print events. Team and venue rows store their ids and names in two lists as they
 * print, and match rows later use those lists to turn home, guest and venue ids into names. Period
 * score rows append to a shared string, which is cleared when the Detail8 band prints and then
 * shown in brackets after the total score. The lookups depend on team and venue rows printing
 * before the match rows, and on period rows printing before the result cell.
 */
namespace RENTELIO.Reports.Tournament.Schedule {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using RENTELIO.Reports.Tournament.Common;

    public class ScheduleAndResults: DevExpress.XtraReports.UI.XtraReport {        

        /// <summary>
        /// Each field is looked up by name in the layout resource, so renaming a control means
        /// renaming it here and in the layout too.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer resources = 
                new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Schedule.ScheduleAndResults.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = resources.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.PageFooter = resources.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.OverviewHeader();
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.DetailReport4 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport5 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            this.Detail6 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            this.lblTeamName = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamName");
            this.lblTeamId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
            this.Detail5 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            this.DetailReport8 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport8");
            this.Detail9 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail9");
            this.lblVenueName = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblVenueName");
            this.lblVenueId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblVenueId");
            this.Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.DetailReport6 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport6");
            this.Detail7 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail7");
            this.DetailReport7 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport7");
            this.GroupHeader2 = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader2");
            this.Detail8 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail8");
            this.DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            this.GroupHeader1 = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader1");
            this.Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            this.GroupFooter2 = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.lblGoalsGuest = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsGuest");
            this.lblGoalsHome = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsHome");
            this.xrTable2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            this.xrTableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            this.xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            this.xrTableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            this.xrGameLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrGameLabel");
            this.lblResultLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("lblResultLabel");
            this.xrTableCell9 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            this.xrVenueLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrVenueLabel");
            this.lblHomeId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblHomeId");
            this.lblGuestId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGuestId");
            this.lblHome = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblHome");
            this.lblGuest = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGuest");
            this.lblGoalsHomeTot = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsHomeTot");
            this.lblGoalsGuestTot = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsGuestTot");
            this.lblGameVenueId = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGameVenueId");
            this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrTable1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            this.xrTableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            this.xrTableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            this.xrTableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            this.xrTableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            this.xrTableCell7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            this.xrTableCell12 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            this.xrTableCell13 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            this.ReportName = resources.GetParameter("ReportName");
            this.GameLabel = resources.GetCalculatedField("GameLabel");
            this.ResultLabel = resources.GetCalculatedField("ResultLabel");
            this.intRound = resources.GetCalculatedField("intRound");
            this.RoundLabel = resources.GetCalculatedField("RoundLabel");
        }

        public ScheduleAndResults() {
            InitializeComponent();
        }

        #region Private members

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private DetailReportBand DetailReport1;
        private DetailReportBand DetailReport2;
        private XRSubreport ReportHeader;
        private DetailBand Detail2;
        private DetailReportBand DetailReport;
        private DetailReportBand DetailReport4;
        private DetailBand Detail1;
        private DetailReportBand DetailReport5;
        private DetailBand Detail6;
        private XRLabel lblTeamName;
        private XRLabel lblTeamId;
        private DetailBand Detail5;
        private DetailReportBand DetailReport8;
        private DetailBand Detail9;
        private XRLabel lblVenueName;
        private XRLabel lblVenueId;
        private DetailBand Detail3;
        private DetailReportBand DetailReport6;
        private DetailBand Detail7;
        private DetailReportBand DetailReport7;
        private GroupHeaderBand GroupHeader2;
        private DetailBand Detail8;
        private DetailReportBand DetailReport3;
        private GroupHeaderBand GroupHeader1;
        private DetailBand Detail4;
        private GroupFooterBand GroupFooter2;
        private XRLabel lblGoalsGuest;
        private XRLabel lblGoalsHome;
        /// <summary>
        /// Filled by the AfterPrint handlers and read by the name lookups; entries are only added
        /// here, never removed, so a repeated id adds a second entry.
        /// </summary>
        public List<Venue> TournamentVenues = new List<Venue>();
        public List<Team> TournamentTeams = new List<Team>();
        /// <summary>
        /// Period scores of the current match, joined as "h-g, h-g"; shared between the period
        /// rows, the reset in Detail8 and the result cell.
        /// </summary>
        public string periodresults = string.Empty;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell3;
        private XRTableCell xrGameLabel;
        private XRTableCell lblResultLabel;
        private XRTableCell xrTableCell9;
        private XRTableCell xrVenueLabel;
        private XRLabel lblHomeId;
        private XRLabel lblGuestId;
        private XRLabel lblHome;
        private XRLabel lblGuest;
        private XRLabel lblGoalsHomeTot;
        private XRLabel lblGoalsGuestTot;
        private XRLabel lblGameVenueId;
        private XRLabel xrLabel1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private CalculatedField GameLabel;
        private CalculatedField ResultLabel;
        private CalculatedField intRound;
        private CalculatedField RoundLabel;
        private Parameter ReportName;

        #endregion Private members

        #region Private methods

        /// <summary>
        /// Gives the name of the first collected venue with this id, or an empty string if none
        /// has it. The venue rows must print before any match row.
        /// </summary>
        private string getVenueName(string venueid) {
            // With duplicate ids, FirstOrDefault picks the earliest stored venue.
            var venue = TournamentVenues.FirstOrDefault(x => x.Id == venueid);
            return venue == null ? string.Empty : venue.Name;
        }

        /// <summary>
        /// A match without a team id shows "FEL". Any other id must match a collected team, or
        /// First throws.
        /// </summary>
        private string getTeamName(string teamid) {
            if (teamid.IsNullOrEmpty()) {
                return "FEL";
            }
            return TournamentTeams.First(x => x.Id == teamid).Name;
        }

        private void xrGameLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // Produces "HomeName-GuestName"; either side becomes "FEL" when its id label is empty.
            this.xrGameLabel.Text = string.Format("{0}-{1}", getTeamName(this.lblHomeId.Text), getTeamName(this.lblGuestId.Text));
        }

        private void Detail6_AfterPrint(object sender, System.EventArgs e) {
            // Rows with an empty id are skipped, so they never reach the lookup list.
            if (this.lblTeamId.Text.Length <= 0) { return; }
            var linedetail = new Team(this.lblTeamId.Text, this.lblTeamName.Text);
            this.TournamentTeams.Add(linedetail);
        }

        private void lblResultLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // When the home total label is empty, the cell stays blank even if period scores were
            // collected.
            if (this.lblGoalsHomeTot.Text != string.Empty) {                
                // Example: totals 3 and 1 with collected periods "2-1, 1-0" give "3-1 (2-1, 1-0)".
                this.lblResultLabel.Text = string.Format("{0}-{1} ({2})", this.lblGoalsHomeTot.Text,
                        this.lblGoalsGuestTot.Text, this.periodresults);
            }else {
                this.lblResultLabel.Text = string.Empty;
            }
        }

        private void DetailReport7_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        private void Detail4_AfterPrint(object sender, System.EventArgs e) {
            // The first period row with a home score starts the string without a separator; later
            // rows append ", h-g". Example: rows 2-1 then 1-0 give "2-1" and then "2-1, 1-0". Rows
            // with an empty home score are ignored in both branches.
            if (periodresults==string.Empty && this.lblGoalsHome.Text != string.Empty) {
                periodresults = string.Format("{0}-{1}", this.lblGoalsHome.Text, this.lblGoalsGuest.Text);
            } else {
                if (this.lblGoalsHome.Text != string.Empty) {
                    periodresults = string.Format("{0}, {1}-{2}", periodresults, this.lblGoalsHome.Text,
                        this.lblGoalsGuest.Text);
                }
            }
        }

        private void Detail8_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // Clears the previous match's periods so that its scores are not carried into the next
            // result.
            periodresults = string.Empty;
        }

        private void Detail9_AfterPrint(object sender, System.EventArgs e) {
            if (this.lblVenueId.Text.Length <= 0) { return; }
            var linedetail = new Venue(this.lblVenueId.Text, this.lblVenueName.Text);
            this.TournamentVenues.Add(linedetail);
        }

        private void xrVenueLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // An id with no stored venue prints as an empty cell, not as an error.
            this.xrVenueLabel.Text = string.Format("{0}", getVenueName(this.lblGameVenueId.Text));
        }

        #endregion Private methods
        #region Public classes

        /// <summary>
        /// Id and name pair built from one printed venue row and stored in TournamentVenues.
        /// </summary>
        public class Venue {
            public Venue(String id, String name) {
                Id = id;
                Name = name;
            }

            public String Id { get; set; }
            public String Name { get; set; }
        }

        /// <summary>
        /// Id and name pair built from one printed team row and stored in TournamentTeams for
        /// getTeamName.
        /// </summary>
        public class Team {
            public Team(String id, String name) {
                Id = id;
                Name = name;
            }

            public String Id { get; set; }
            public String Name { get; set; }
        }

        #endregion Public classes

    }
}
