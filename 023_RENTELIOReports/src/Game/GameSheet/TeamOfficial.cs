/*
 * A DevExpress XtraReport subclass; its parameterless constructor does nothing beyond calling
 * InitializeComponent to set up components.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.GameSheet
{
    public partial class TeamOfficial : XtraReport
    {
        #region Constructor
        public TeamOfficial()
        {
            InitializeComponent();
        }
        #endregion
    }
}
