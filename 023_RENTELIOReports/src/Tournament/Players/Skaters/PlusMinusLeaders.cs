/*
 * Defines a DevExpress report whose constructor builds its layout through InitializeComponent.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public partial class PlusMinusLeaders : XtraReport
    {
        public PlusMinusLeaders()
        {
            InitializeComponent();
        }
    }
}
