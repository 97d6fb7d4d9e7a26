/*
 * DevExpress report whose bands, label and calculated field are loaded from the embedded
 * Official.repx layout.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.OfficialEvaluation
{
    public partial class Official : XtraReport
    {
        public Official()
        {
            InitializeComponent();
        }
    }
}
