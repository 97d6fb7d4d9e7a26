/*
 * Declares a DevExpress XtraReport subclass whose constructor only calls InitializeComponent.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    #region Using Directives

    using DevExpress.XtraReports.UI;

    using DevExpress.XtraReports.Parameters;
    using Common;

    #endregion

    public partial class OveragedScoringLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        public OveragedScoringLeaders()
        {
            // The constructor does nothing else, so any setup of the report happens inside this
            // call.
            InitializeComponent();
        }
    }
}
