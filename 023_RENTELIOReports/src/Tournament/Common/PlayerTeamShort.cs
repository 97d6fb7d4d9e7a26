/*
 * Small report whose bands, one label and the pTeamId parameter are all loaded from an embedded
 * layout.
 */
namespace RENTELIO.Reports.Tournament.Common
{
    using DevExpress.XtraReports.Parameters;

    public partial class PlayerTeamShort : DevExpress.XtraReports.UI.XtraReport
    {
        public PlayerTeamShort()
        {
            this.InitializeComponent();
        }
    }
}
