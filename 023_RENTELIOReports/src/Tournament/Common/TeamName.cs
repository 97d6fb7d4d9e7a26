/*
 * Report whose bands, single label and pTeamId parameter are loaded from an embedded layout.
 */
namespace RENTELIO.Reports.Tournament.Common
{
    using DevExpress.XtraReports.Parameters;

    public partial class TeamName : DevExpress.XtraReports.UI.XtraReport
    {
        public TeamName()
        {
            this.InitializeComponent();
        }
    }
}
