/*
 * Declares a DevExpress report class whose constructor does nothing but call InitializeComponent.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.OfficialEvaluation
{
    public partial class OfficialEvaluationForm : XtraReport
    {
        public OfficialEvaluationForm()
        {
            InitializeComponent();
        }
    }
}
