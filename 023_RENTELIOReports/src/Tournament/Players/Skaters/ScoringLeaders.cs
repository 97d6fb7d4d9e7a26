/*
 * Defines a DevExpress XtraReport whose constructor only sets the report up through
 * InitializeComponent.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;


namespace RENTELIO.Reports.Tournament.Players.Skaters {
    /// <summary>
    /// ScoringLeaders
    /// </summary>
    public partial class ScoringLeaders: XtraReport {

        /// <summary>
        /// ScoringLeaders
        /// </summary>
        public ScoringLeaders() {

            // Runs during construction, so each new instance is initialized before use.
            InitializeComponent();
        }

    }
}
