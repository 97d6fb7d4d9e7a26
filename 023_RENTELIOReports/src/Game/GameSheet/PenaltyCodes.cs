/*
 * A DevExpress XtraReport subclass whose only constructor sets up its components by calling
 * InitializeComponent.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.GameSheet
{
    public partial class PenaltyCodes : XtraReport
    {
        #region Constructor
        public PenaltyCodes()
        {
            InitializeComponent();
        }
        #endregion
    }
}
