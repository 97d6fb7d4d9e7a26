/*
 * Draws group standings as a DevExpress report, collecting team names and standing break markers
 * as their detail bands print and reading them later in the same run. Team rows fill
 * TournamentTeams, which team labels search by id; break rows fill StandingBreaks, which decide
 * whether and how a separator line shows under a position. Lookups only find rows whose collecting
 * band printed earlier. Breaks are emptied after each DetailReport8 pass, while teams keep
 * accumulating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Tournament.Schedule {
    public partial class GroupTournamentStandings : DevExpress.XtraReports.UI.XtraReport {

       
        public List<Break> StandingBreaks = new List<Break>();
        public List<Team> TournamentTeams = new List<Team>();

        public string periodresults = string.Empty;

        public GroupTournamentStandings() {
            InitializeComponent();
        }

        public class Break {
            public int Position { get; set; }
            public int Type { get; set; }

            public Break(int position, int type) {
                Position = position;
                Type = type;
            }
        }

        public class Team {
            public string Id { get; set; }
            public string Name { get; set; }
            public Team(string id, string name) {
                Id = id;
                Name = name;
            }
        }

        private string getTeamName(string teamid) {
            // Returns null for an unknown id and throws if two collected teams share the id.
            return TournamentTeams.Where(x => x.Id == teamid).Select(x => x.Name).SingleOrDefault();
        }

        private void Detail6_AfterPrint(object sender, EventArgs e) {
            // Rows with an empty id are skipped, so they never reach the lookup list.
            if (!(lblTeamId.Text.Length > 0)) {
                return;
            }
            Team team = new Team(lblTeamId.Text, lblTeamName.Text);
            TournamentTeams.Add(team);
        }

        private void Detail7_AfterPrint(object sender, EventArgs e) {
            if (!(lblPosition.Text.Length > 0)) {
                return;
            }
            // Convert.ToInt32 throws if either label holds non-numeric text.
            Break standingBreak = new Break(Convert.ToInt32(lblPosition.Text), Convert.ToInt32(lblType.Text));
            StandingBreaks.Add(standingBreak);
        }

        private void xrTeamLabel_BeforePrint(object sender, CancelEventArgs e) {
            xrTeamLabel.Text = string.Format("{0}", getTeamName(xrTeamId.Text));
        }

        private void DetailReport8_AfterPrint(object sender, EventArgs e) {
            // Clearing here limits breaks to one DetailReport8 pass, so the next group does not
            // reuse the previous group's breaks.
            StandingBreaks.Clear();
        }

        private bool showBreak(string position) {
            if (position.Length == 0) {
                return false;
            }
            // Example: position "3" with a collected Break(3, 2) gives a solid red line. Two
            // breaks at the same position make this throw.
            Break @break = StandingBreaks.SingleOrDefault(x => x.Position == Convert.ToInt32(position));
            if (@break == null) {
                return false;
            }
            // A type outside 1 to 4 keeps whatever style the line already had but still makes it
            // visible.
            switch (@break.Type) {
                case 1:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Solid;
                    BreakLine.ForeColor = Color.Blue;
                    break;
                case 2:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Solid;
                    BreakLine.ForeColor = Color.Red;
                    break;
                case 3:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
                    BreakLine.ForeColor = Color.Blue;
                    break;
                case 4:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
                    BreakLine.ForeColor = Color.Red;
                    break;
            }
            return true;
        }

        private void BreakLine_BeforePrint(object sender, CancelEventArgs e) {
            BreakLine.Visible = showBreak(xrPosition.Text);
        }

        private void DetailReport15_BeforePrint(object sender, CancelEventArgs e) {
            // The label text is appended unquoted, so the filter is exactly the text after
            // "CupGameId=".
            DetailReport15.FilterString = "CupGameId=" + LblCupGameId.Text;
        }

        private void DetailReport18_BeforePrint(object sender, CancelEventArgs e) {
            DetailReport18.FilterString = "Id=" + LblVenueId.Text;
        }
    }
}
