/*
 * Sets up a DevExpress report and gives each designer-created subreport control its own new nested
 * report instance.
 */
using RENTELIO.Reports.Tournament.Common;

namespace RENTELIO.Reports.Tournament.Players.Goalies;

public partial class GoalieGAALeaders : DevExpress.XtraReports.UI.XtraReport
{
    public GoalieGAALeaders()
    {
        InitializeComponent();

        // Runs after InitializeComponent, which creates these subreport controls.
        ReportHeader.ReportSource = new TournamentHeader();
        teamShort.ReportSource = new TeamShort();
        teamShortPlayer.ReportSource = new PlayerTeamShort();
        tournamentTeams.ReportSource = new TournamentTeams();
    }
}
