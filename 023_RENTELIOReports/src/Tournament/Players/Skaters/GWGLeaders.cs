/*
 * A DevExpress report whose constructor sets up its layout through InitializeComponent.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public partial class GWGLeaders : XtraReport
    {
        public GWGLeaders()
        {
            InitializeComponent();
        }
    }
}
