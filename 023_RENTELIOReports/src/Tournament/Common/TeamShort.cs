/*
 * Loads its bands, one label and the pTeamId parameter from an embedded layout resource.
 */
namespace RENTELIO.Reports.Tournament.Common
{
    using DevExpress.XtraReports.Parameters;

    public partial class TeamShort : DevExpress.XtraReports.UI.XtraReport
    {
        public TeamShort()
        {
            this.InitializeComponent();
        }
    }
}
