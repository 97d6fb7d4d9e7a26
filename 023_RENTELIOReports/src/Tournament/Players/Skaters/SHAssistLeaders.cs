/*
 * A DevExpress XtraReport whose constructor only builds its layout through InitializeComponent.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public partial class SHAssistLeaders : XtraReport
    {
        public SHAssistLeaders()
        {
            InitializeComponent();
        }
    }
}
