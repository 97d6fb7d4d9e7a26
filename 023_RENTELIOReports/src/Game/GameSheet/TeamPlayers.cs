/*
 * A DevExpress XtraReport subclass; constructing it runs InitializeComponent, and nothing else
 * happens at construction.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.GameSheet
{
    public partial class TeamPlayers : XtraReport
    {
        #region Constructor
        public TeamPlayers()
        {
            InitializeComponent();
        }
        #endregion
    }
}
