/*
 * A DevExpress XtraReport whose constructor sets up its components through InitializeComponent.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public partial class GWSLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        public GWSLeaders()
        {
            InitializeComponent();
        }
    }
}
